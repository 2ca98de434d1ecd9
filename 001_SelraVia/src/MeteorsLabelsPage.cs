/*
 * Meteor settings page with two nested panels that hide when their setting is off. panel2 follows
 * Meteors and holds the labels and active-only checkboxes plus panel1, which follows MeteorsLabels
 * and holds two radio buttons. The checkboxes are bound to Options, but the radio buttons are not:
 * the constructor picks one from MeteorsLabelsType and the shared handler writes the choice back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class MeteorsLabelsPage : UserControl
{
	private Options options;

	private System.ComponentModel.IContainer components;

	private CheckBox checkBoxMeteorsVisible;

	private CheckBox checkBoxLabelsVisible;

	private Panel panel1;

	private Panel panel2;

	private RadioButton radioButtonGreaterMagnitudes;

	private RadioButton radioButtonAllMagnitudes;

	private CheckBox checkBoxAutoHideMagnitude;

	public MeteorsLabelsPage(Options options)
	{
		this.InitializeComponent();
		this.options = options;
		this.Text = "Метеоры";
		AppContext.AddBinding(this.checkBoxMeteorsVisible, "Checked", options, "Meteors");
		AppContext.AddBinding(this.panel2, "Visible", options, "Meteors");
		AppContext.AddBinding(this.checkBoxLabelsVisible, "Checked", options, "MeteorsLabels");
		AppContext.AddBinding(this.panel1, "Visible", options, "MeteorsLabels");
		AppContext.AddBinding(this.checkBoxAutoHideMagnitude, "Checked", options, "MeteorsOnlyActive");

		// Any value but 1 selects all magnitudes. Checking a button fires the handler, which needs
		// options set above and writes back, so a stored 5 becomes 0.
		switch (options.MeteorsLabelsType)
		{
			case 1:
				this.radioButtonGreaterMagnitudes.Checked = true;
				break;
			default:
				this.radioButtonAllMagnitudes.Checked = true;
				break;
		}
	}

	private void radioButton_CheckedChanged(object sender, EventArgs e)
	{
		if (this.radioButtonAllMagnitudes.Checked)
		{
			this.options.MeteorsLabelsType = 0;
		}
		if (this.radioButtonGreaterMagnitudes.Checked)
		{
			this.options.MeteorsLabelsType = 1;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.checkBoxLabelsVisible = new CheckBox();
		this.checkBoxMeteorsVisible = new CheckBox();
		this.panel1 = new Panel();
		this.radioButtonGreaterMagnitudes = new RadioButton();
		this.radioButtonAllMagnitudes = new RadioButton();
		this.checkBoxAutoHideMagnitude = new CheckBox();
		this.panel2 = new Panel();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.SuspendLayout();

		this.checkBoxLabelsVisible.AutoSize = true;
		this.checkBoxLabelsVisible.Location = new Point(10, 3);
		this.checkBoxLabelsVisible.Name = StringResources.Lookup(-53519707);
		this.checkBoxLabelsVisible.Size = new Size(90, 17);
		this.checkBoxLabelsVisible.TabIndex = 9;
		this.checkBoxLabelsVisible.Text = StringResources.Lookup(-53519691);
		this.checkBoxLabelsVisible.UseVisualStyleBackColor = true;

		this.checkBoxMeteorsVisible.AutoSize = true;
		this.checkBoxMeteorsVisible.Location = new Point(10, 10);
		this.checkBoxMeteorsVisible.Name = StringResources.Lookup(-53487148);
		this.checkBoxMeteorsVisible.Size = new Size(189, 17);
		this.checkBoxMeteorsVisible.TabIndex = 7;
		this.checkBoxMeteorsVisible.Text = StringResources.Lookup(-53487193);
		this.checkBoxMeteorsVisible.UseVisualStyleBackColor = true;

		this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panel1.Controls.Add(this.radioButtonGreaterMagnitudes);
		this.panel1.Controls.Add(this.radioButtonAllMagnitudes);
		this.panel1.Location = new Point(3, 23);
		this.panel1.Name = StringResources.Lookup(-53532118);
		this.panel1.Size = new Size(294, 48);
		this.panel1.TabIndex = 8;

		this.radioButtonGreaterMagnitudes.AutoSize = true;
		this.radioButtonGreaterMagnitudes.Location = new Point(23, 26);
		this.radioButtonGreaterMagnitudes.Name = StringResources.Lookup(-53532039);
		this.radioButtonGreaterMagnitudes.Size = new Size(167, 17);
		this.radioButtonGreaterMagnitudes.TabIndex = 3;
		this.radioButtonGreaterMagnitudes.TabStop = true;
		this.radioButtonGreaterMagnitudes.Text = StringResources.Lookup(-53532081);
		this.radioButtonGreaterMagnitudes.UseVisualStyleBackColor = true;
		this.radioButtonGreaterMagnitudes.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

		this.radioButtonAllMagnitudes.AutoSize = true;
		this.radioButtonAllMagnitudes.Location = new Point(23, 3);
		this.radioButtonAllMagnitudes.Name = StringResources.Lookup(-53487218);
		this.radioButtonAllMagnitudes.Size = new Size(75, 17);
		this.radioButtonAllMagnitudes.TabIndex = 2;
		this.radioButtonAllMagnitudes.TabStop = true;
		this.radioButtonAllMagnitudes.Text = StringResources.Lookup(-53487205);
		this.radioButtonAllMagnitudes.UseVisualStyleBackColor = true;
		this.radioButtonAllMagnitudes.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

		this.checkBoxAutoHideMagnitude.AutoSize = true;
		this.checkBoxAutoHideMagnitude.Location = new Point(10, 77);
		this.checkBoxAutoHideMagnitude.Name = StringResources.Lookup(-53487510);
		this.checkBoxAutoHideMagnitude.Size = new Size(204, 17);
		this.checkBoxAutoHideMagnitude.TabIndex = 10;
		this.checkBoxAutoHideMagnitude.Text = StringResources.Lookup(-53487546);
		this.checkBoxAutoHideMagnitude.UseVisualStyleBackColor = true;

		this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panel2.Controls.Add(this.checkBoxLabelsVisible);
		this.panel2.Controls.Add(this.checkBoxAutoHideMagnitude);
		this.panel2.Controls.Add(this.panel1);
		this.panel2.Location = new Point(0, 30);
		this.panel2.Name = StringResources.Lookup(-53487574);
		this.panel2.Size = new Size(300, 100);
		this.panel2.TabIndex = 11;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.checkBoxMeteorsVisible);
		this.Name = StringResources.Lookup(-53487611);
		this.Size = new Size(300, 300);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
