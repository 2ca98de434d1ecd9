using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed partial class DisplayOptionsPanel : UserControl
{
	private IContainer components;

	private CheckBox checkBox1;

	private CheckBox checkBox2;

	private CheckBox checkBox3;

	private CheckBox checkBox4;

	private CheckBox checkBox5;

	private CheckBox checkBox6;

	private CheckBox checkBox7;

	private Panel panel1;

	private CheckBox checkBox8;

	private Panel panel2;

	private CheckBox checkBox9;

	public DisplayOptionsPanel(Options options)
	{
		InitializeComponent();
		Text = StringResources.Lookup(-53518528);
		AppContext.AddBinding(checkBox1, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518548));
		AppContext.AddBinding(panel2, StringResources.Lookup(-53518533), options, StringResources.Lookup(-53518548));
		AppContext.AddBinding(checkBox6, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518583));
		AppContext.AddBinding(checkBox9, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518366));
		AppContext.AddBinding(checkBox2, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518396));
		AppContext.AddBinding(panel1, StringResources.Lookup(-53518533), options, StringResources.Lookup(-53518396));
		AppContext.AddBinding(checkBox7, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518381));
		AppContext.AddBinding(checkBox8, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518412));
		AppContext.AddBinding(checkBox3, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518872));
		AppContext.AddBinding(checkBox4, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518450));
		AppContext.AddBinding(checkBox5, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518748));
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
		this.panel2 = new Panel();
		this.checkBox6 = new CheckBox();
		this.checkBox9 = new CheckBox();
		this.checkBox2 = new CheckBox();
		this.panel1 = new Panel();
		this.checkBox7 = new CheckBox();
		this.checkBox8 = new CheckBox();
		this.checkBox3 = new CheckBox();
		this.checkBox4 = new CheckBox();
		this.checkBox5 = new CheckBox();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.SuspendLayout();

		this.checkBox1.AutoSize = true;
		this.checkBox1.Location = new Point(10, 10);
		this.checkBox1.Name = "checkBox1";
		this.checkBox1.Size = new Size(200, 17);
		this.checkBox1.TabIndex = 0;
		this.checkBox1.Text = "checkBox1";
		this.checkBox1.UseVisualStyleBackColor = true;

		this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panel2.Controls.Add(this.checkBox6);
		this.panel2.Controls.Add(this.checkBox9);
		this.panel2.Location = new Point(20, 30);
		this.panel2.Name = "panel2";
		this.panel2.Size = new Size(280, 46);
		this.panel2.TabIndex = 1;

		this.checkBox6.AutoSize = true;
		this.checkBox6.Location = new Point(3, 3);
		this.checkBox6.Name = "checkBox6";
		this.checkBox6.Size = new Size(200, 17);
		this.checkBox6.TabIndex = 0;
		this.checkBox6.Text = "checkBox6";
		this.checkBox6.UseVisualStyleBackColor = true;

		this.checkBox9.AutoSize = true;
		this.checkBox9.Location = new Point(3, 26);
		this.checkBox9.Name = "checkBox9";
		this.checkBox9.Size = new Size(200, 17);
		this.checkBox9.TabIndex = 1;
		this.checkBox9.Text = "checkBox9";
		this.checkBox9.UseVisualStyleBackColor = true;

		this.checkBox2.AutoSize = true;
		this.checkBox2.Location = new Point(10, 82);
		this.checkBox2.Name = "checkBox2";
		this.checkBox2.Size = new Size(200, 17);
		this.checkBox2.TabIndex = 2;
		this.checkBox2.Text = "checkBox2";
		this.checkBox2.UseVisualStyleBackColor = true;

		this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panel1.Controls.Add(this.checkBox7);
		this.panel1.Controls.Add(this.checkBox8);
		this.panel1.Location = new Point(20, 102);
		this.panel1.Name = "panel1";
		this.panel1.Size = new Size(280, 46);
		this.panel1.TabIndex = 3;

		this.checkBox7.AutoSize = true;
		this.checkBox7.Location = new Point(3, 3);
		this.checkBox7.Name = "checkBox7";
		this.checkBox7.Size = new Size(200, 17);
		this.checkBox7.TabIndex = 0;
		this.checkBox7.Text = "checkBox7";
		this.checkBox7.UseVisualStyleBackColor = true;

		this.checkBox8.AutoSize = true;
		this.checkBox8.Location = new Point(3, 26);
		this.checkBox8.Name = "checkBox8";
		this.checkBox8.Size = new Size(200, 17);
		this.checkBox8.TabIndex = 1;
		this.checkBox8.Text = "checkBox8";
		this.checkBox8.UseVisualStyleBackColor = true;

		this.checkBox3.AutoSize = true;
		this.checkBox3.Location = new Point(10, 154);
		this.checkBox3.Name = "checkBox3";
		this.checkBox3.Size = new Size(200, 17);
		this.checkBox3.TabIndex = 4;
		this.checkBox3.Text = "checkBox3";
		this.checkBox3.UseVisualStyleBackColor = true;

		this.checkBox4.AutoSize = true;
		this.checkBox4.Location = new Point(10, 177);
		this.checkBox4.Name = "checkBox4";
		this.checkBox4.Size = new Size(200, 17);
		this.checkBox4.TabIndex = 5;
		this.checkBox4.Text = "checkBox4";
		this.checkBox4.UseVisualStyleBackColor = true;

		this.checkBox5.AutoSize = true;
		this.checkBox5.Location = new Point(10, 200);
		this.checkBox5.Name = "checkBox5";
		this.checkBox5.Size = new Size(200, 17);
		this.checkBox5.TabIndex = 6;
		this.checkBox5.Text = "checkBox5";
		this.checkBox5.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.checkBox1);
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.checkBox2);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.checkBox3);
		this.Controls.Add(this.checkBox4);
		this.Controls.Add(this.checkBox5);
		this.Name = "DisplayOptionsPanel";
		this.Size = new Size(300, 300);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
