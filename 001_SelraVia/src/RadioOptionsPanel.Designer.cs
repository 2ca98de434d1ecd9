using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed partial class RadioOptionsPanel : UserControl
{
	private IContainer components;

	private RadioButton radioButton1;

	private RadioButton radioButton2;

	private RadioButton radioButton3;

	private CheckBox checkBox1;

	private CheckBox checkBox2;

	private Panel panel1;

	private Panel panel2;

	private CheckBox checkBox3;

	private CheckBox checkBox4;

	private CheckBox checkBox5;

	private Options options;

	public RadioOptionsPanel(Options options)
	{
		InitializeComponent();
		Text = StringResources.Lookup(-53519930);
		this.options = options;
		AppContext.AddBinding(panel1, StringResources.Lookup(-53518533), radioButton1, StringResources.Lookup(-53518498));
		AppContext.AddBinding(checkBox2, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53518686));
		AppContext.AddBinding(checkBox1, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53519917));
		AppContext.AddBinding(checkBox1, StringResources.Lookup(-53518533), options, StringResources.Lookup(-53518686));
		AppContext.AddBinding(panel2, StringResources.Lookup(-53518533), radioButton2, StringResources.Lookup(-53518498));
		AppContext.AddBinding(checkBox4, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53519967));
		AppContext.AddBinding(checkBox3, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53519943));
		AppContext.AddBinding(checkBox5, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53519983));
		switch (options.SchemaType)
		{
		case SchemaKind.Fenberex:
			radioButton2.Checked = true;
			break;
		case SchemaKind.Http:
			radioButton3.Checked = true;
			break;
		default:
			radioButton1.Checked = true;
			break;
		}
	}

	/// <summary>
	/// The three radio buttons share this handler; it fires for the button being cleared too, so it
	/// reads the current state.
	/// </summary>
	private void radioButton_CheckedChanged(object sender, EventArgs e)
	{
		if (radioButton1.Checked)
		{
			options.SchemaType = SchemaKind.Day;
		}
		if (radioButton2.Checked)
		{
			options.SchemaType = SchemaKind.Fenberex;
		}
		if (radioButton3.Checked)
		{
			options.SchemaType = SchemaKind.Http;
		}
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
		this.radioButton1 = new RadioButton();
		this.panel1 = new Panel();
		this.checkBox2 = new CheckBox();
		this.checkBox1 = new CheckBox();
		this.radioButton2 = new RadioButton();
		this.panel2 = new Panel();
		this.checkBox3 = new CheckBox();
		this.checkBox4 = new CheckBox();
		this.checkBox5 = new CheckBox();
		this.radioButton3 = new RadioButton();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.SuspendLayout();

		this.radioButton1.AutoSize = true;
		this.radioButton1.Location = new Point(10, 10);
		this.radioButton1.Name = "radioButton1";
		this.radioButton1.Size = new Size(200, 17);
		this.radioButton1.TabIndex = 0;
		this.radioButton1.Text = "radioButton1";
		this.radioButton1.TabStop = true;
		this.radioButton1.UseVisualStyleBackColor = true;
		this.radioButton1.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

		this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panel1.Controls.Add(this.checkBox2);
		this.panel1.Controls.Add(this.checkBox1);
		this.panel1.Location = new Point(20, 30);
		this.panel1.Name = "panel1";
		this.panel1.Size = new Size(280, 46);
		this.panel1.TabIndex = 1;

		this.checkBox2.AutoSize = true;
		this.checkBox2.Location = new Point(3, 3);
		this.checkBox2.Name = "checkBox2";
		this.checkBox2.Size = new Size(200, 17);
		this.checkBox2.TabIndex = 0;
		this.checkBox2.Text = "checkBox2";
		this.checkBox2.UseVisualStyleBackColor = true;

		this.checkBox1.AutoSize = true;
		this.checkBox1.Location = new Point(20, 26);
		this.checkBox1.Name = "checkBox1";
		this.checkBox1.Size = new Size(200, 17);
		this.checkBox1.TabIndex = 1;
		this.checkBox1.Text = "checkBox1";
		this.checkBox1.UseVisualStyleBackColor = true;

		this.radioButton2.AutoSize = true;
		this.radioButton2.Location = new Point(10, 82);
		this.radioButton2.Name = "radioButton2";
		this.radioButton2.Size = new Size(200, 17);
		this.radioButton2.TabIndex = 2;
		this.radioButton2.Text = "radioButton2";
		this.radioButton2.TabStop = true;
		this.radioButton2.UseVisualStyleBackColor = true;
		this.radioButton2.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

		this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panel2.Controls.Add(this.checkBox3);
		this.panel2.Controls.Add(this.checkBox4);
		this.panel2.Controls.Add(this.checkBox5);
		this.panel2.Location = new Point(20, 102);
		this.panel2.Name = "panel2";
		this.panel2.Size = new Size(280, 69);
		this.panel2.TabIndex = 3;

		this.checkBox3.AutoSize = true;
		this.checkBox3.Location = new Point(3, 3);
		this.checkBox3.Name = "checkBox3";
		this.checkBox3.Size = new Size(200, 17);
		this.checkBox3.TabIndex = 0;
		this.checkBox3.Text = "checkBox3";
		this.checkBox3.UseVisualStyleBackColor = true;

		this.checkBox4.AutoSize = true;
		this.checkBox4.Location = new Point(3, 26);
		this.checkBox4.Name = "checkBox4";
		this.checkBox4.Size = new Size(200, 17);
		this.checkBox4.TabIndex = 1;
		this.checkBox4.Text = "checkBox4";
		this.checkBox4.UseVisualStyleBackColor = true;

		this.checkBox5.AutoSize = true;
		this.checkBox5.Location = new Point(3, 49);
		this.checkBox5.Name = "checkBox5";
		this.checkBox5.Size = new Size(200, 17);
		this.checkBox5.TabIndex = 2;
		this.checkBox5.Text = "checkBox5";
		this.checkBox5.UseVisualStyleBackColor = true;

		this.radioButton3.AutoSize = true;
		this.radioButton3.Location = new Point(10, 177);
		this.radioButton3.Name = "radioButton3";
		this.radioButton3.Size = new Size(200, 17);
		this.radioButton3.TabIndex = 4;
		this.radioButton3.Text = "radioButton3";
		this.radioButton3.TabStop = true;
		this.radioButton3.UseVisualStyleBackColor = true;
		this.radioButton3.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.radioButton1);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.radioButton2);
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.radioButton3);
		this.Name = "RadioOptionsPanel";
		this.Size = new Size(300, 300);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
