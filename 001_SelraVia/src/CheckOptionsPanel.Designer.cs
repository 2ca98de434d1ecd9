using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed partial class CheckOptionsPanel : UserControl
{
	private Options options;

	private IContainer components;

	private CheckBox checkBox1;

	private CheckBox checkBox2;

	private CheckBox checkBox3;

	public CheckOptionsPanel(Options options)
	{
		InitializeComponent();
		this.options = options;
		Text = StringResources.Lookup(-53520899);
		AppContext.AddBinding(checkBox1, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53520951));
		AppContext.AddBinding(checkBox2, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53520991));
		AppContext.AddBinding(checkBox3, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53521017));
		AppContext.AddBinding(checkBox2, StringResources.Lookup(-53518533), checkBox1, StringResources.Lookup(-53518498));
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.checkBox1 = new CheckBox();
		this.checkBox2 = new CheckBox();
		this.checkBox3 = new CheckBox();
		this.SuspendLayout();

		this.checkBox1.AutoSize = true;
		this.checkBox1.Location = new Point(10, 10);
		this.checkBox1.Name = "checkBox1";
		this.checkBox1.Size = new Size(200, 17);
		this.checkBox1.TabIndex = 0;
		this.checkBox1.Text = "checkBox1";
		this.checkBox1.UseVisualStyleBackColor = true;

		this.checkBox2.AutoSize = true;
		this.checkBox2.Location = new Point(30, 33);
		this.checkBox2.Name = "checkBox2";
		this.checkBox2.Size = new Size(200, 17);
		this.checkBox2.TabIndex = 1;
		this.checkBox2.Text = "checkBox2";
		this.checkBox2.UseVisualStyleBackColor = true;

		this.checkBox3.AutoSize = true;
		this.checkBox3.Location = new Point(10, 56);
		this.checkBox3.Name = "checkBox3";
		this.checkBox3.Size = new Size(200, 17);
		this.checkBox3.TabIndex = 2;
		this.checkBox3.Text = "checkBox3";
		this.checkBox3.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.checkBox1);
		this.Controls.Add(this.checkBox2);
		this.Controls.Add(this.checkBox3);
		this.Name = "CheckOptionsPanel";
		this.Size = new Size(300, 300);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
