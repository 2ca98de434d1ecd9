/*
 * Builds a Moon settings page whose state lives entirely in bindings to the given Options. There
 * are no event handlers, so each checkbox reads and writes its own named property through
 * AppContext.AddBinding.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class DisplayOptionsPage : UserControl
{
	private System.ComponentModel.IContainer components;

	private CheckBox checkBoxMoon;

	private Panel panel1;

	private CheckBox checkBoxMoonTopography;

	private CheckBox checkBoxMoonLabel;

	private CheckBox checkBoxEarthShadow;

	/// <summary>
	/// The master checkbox and panel share Moon, so clearing it hides the per-kind
	/// checkboxes.
	/// </summary>
	public DisplayOptionsPage(Options options)
	{
		this.InitializeComponent();
		this.Text = "ObjectsDrawingVisible";
		AppContext.AddBinding(this.checkBoxMoon, "Checked", options, "Moon");
		AppContext.AddBinding(this.panel1, "Visible", options, "Moon");
		// Nothing here clears EarthShadow, MoonLabel or MoonTopography when Moon goes false; the
		// three keep their values while their panel is hidden.
		AppContext.AddBinding(this.checkBoxEarthShadow, "Checked", options, "EarthShadow");
		AppContext.AddBinding(this.checkBoxMoonLabel, "Checked", options, "MoonLabel");
		AppContext.AddBinding(this.checkBoxMoonTopography, "Checked", options, "MoonTopography");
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
		this.checkBoxMoon = new CheckBox();
		this.panel1 = new Panel();
		this.checkBoxEarthShadow = new CheckBox();
		this.checkBoxMoonLabel = new CheckBox();
		this.checkBoxMoonTopography = new CheckBox();
		this.panel1.SuspendLayout();
		this.SuspendLayout();

		this.checkBoxMoon.AutoSize = true;
		this.checkBoxMoon.Location = new Point(10, 10);
		this.checkBoxMoon.Name = StringResources.Lookup(-53487281);
		this.checkBoxMoon.Size = new Size(90, 17);
		this.checkBoxMoon.TabIndex = 56;
		this.checkBoxMoon.Text = StringResources.Lookup(-53487267);
		this.checkBoxMoon.UseVisualStyleBackColor = true;

		this.panel1.Controls.Add(this.checkBoxEarthShadow);
		this.panel1.Controls.Add(this.checkBoxMoonLabel);
		this.panel1.Controls.Add(this.checkBoxMoonTopography);
		this.panel1.Location = new Point(0, 28);
		this.panel1.Name = StringResources.Lookup(-53487314);
		this.panel1.Size = new Size(300, 76);
		this.panel1.TabIndex = 57;

		this.checkBoxEarthShadow.AutoSize = true;
		this.checkBoxEarthShadow.Location = new Point(10, 28);
		this.checkBoxEarthShadow.Name = StringResources.Lookup(-53487300);
		this.checkBoxEarthShadow.Size = new Size(216, 17);
		this.checkBoxEarthShadow.TabIndex = 58;
		this.checkBoxEarthShadow.Text = StringResources.Lookup(-53487349);
		this.checkBoxEarthShadow.UseVisualStyleBackColor = true;

		this.checkBoxMoonLabel.AutoSize = true;
		this.checkBoxMoonLabel.Location = new Point(10, 5);
		this.checkBoxMoonLabel.Name = StringResources.Lookup(-53485994);
		this.checkBoxMoonLabel.Size = new Size(85, 17);
		this.checkBoxMoonLabel.TabIndex = 57;
		this.checkBoxMoonLabel.Text = StringResources.Lookup(-53486041);
		this.checkBoxMoonLabel.UseVisualStyleBackColor = true;

		this.checkBoxMoonTopography.AutoSize = true;
		this.checkBoxMoonTopography.Location = new Point(10, 51);
		this.checkBoxMoonTopography.Name = StringResources.Lookup(-53515568);
		this.checkBoxMoonTopography.Size = new Size(177, 17);
		this.checkBoxMoonTopography.TabIndex = 56;
		this.checkBoxMoonTopography.Text = StringResources.Lookup(-53515604);
		this.checkBoxMoonTopography.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.checkBoxMoon);
		this.Name = StringResources.Lookup(-53487111);
		this.Size = new Size(300, 300);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
