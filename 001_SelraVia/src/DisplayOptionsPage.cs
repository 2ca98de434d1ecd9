using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class DisplayOptionsPage : UserControl
{
	private System.ComponentModel.IContainer components;

	private CheckBox checkBoxObjectsVisible;

	private Panel panel1;

	private CheckBox checkBoxPlanetsVisible;

	private CheckBox checkBoxStarsVisible;

	private CheckBox checkBoxCometsVisible;

	/// <summary>
	/// The master checkbox and panel share Moon, so clearing it hides the per-kind
	/// checkboxes.
	/// </summary>
	public DisplayOptionsPage(Options options)
	{
		this.InitializeComponent();
		this.Text = "ObjectsDrawingVisible";
		AppContext.AddBinding(this.checkBoxObjectsVisible, "Checked", options, "Moon");
		AppContext.AddBinding(this.panel1, "Visible", options, "Moon");
		AppContext.AddBinding(this.checkBoxCometsVisible, "Checked", options, "EarthShadow");
		AppContext.AddBinding(this.checkBoxStarsVisible, "Checked", options, "MoonLabel");
		AppContext.AddBinding(this.checkBoxPlanetsVisible, "Checked", options, "MoonTopography");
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
		this.checkBoxObjectsVisible = new CheckBox();
		this.panel1 = new Panel();
		this.checkBoxCometsVisible = new CheckBox();
		this.checkBoxStarsVisible = new CheckBox();
		this.checkBoxPlanetsVisible = new CheckBox();
		this.panel1.SuspendLayout();
		this.SuspendLayout();

		this.checkBoxObjectsVisible.AutoSize = true;
		this.checkBoxObjectsVisible.Location = new Point(10, 10);
		this.checkBoxObjectsVisible.Name = StringResources.Lookup(-53487281);
		this.checkBoxObjectsVisible.Size = new Size(90, 17);
		this.checkBoxObjectsVisible.TabIndex = 56;
		this.checkBoxObjectsVisible.Text = StringResources.Lookup(-53487267);
		this.checkBoxObjectsVisible.UseVisualStyleBackColor = true;

		this.panel1.Controls.Add(this.checkBoxCometsVisible);
		this.panel1.Controls.Add(this.checkBoxStarsVisible);
		this.panel1.Controls.Add(this.checkBoxPlanetsVisible);
		this.panel1.Location = new Point(0, 28);
		this.panel1.Name = StringResources.Lookup(-53487314);
		this.panel1.Size = new Size(300, 76);
		this.panel1.TabIndex = 57;

		this.checkBoxCometsVisible.AutoSize = true;
		this.checkBoxCometsVisible.Location = new Point(10, 28);
		this.checkBoxCometsVisible.Name = StringResources.Lookup(-53487300);
		this.checkBoxCometsVisible.Size = new Size(216, 17);
		this.checkBoxCometsVisible.TabIndex = 58;
		this.checkBoxCometsVisible.Text = StringResources.Lookup(-53487349);
		this.checkBoxCometsVisible.UseVisualStyleBackColor = true;

		this.checkBoxStarsVisible.AutoSize = true;
		this.checkBoxStarsVisible.Location = new Point(10, 5);
		this.checkBoxStarsVisible.Name = StringResources.Lookup(-53485994);
		this.checkBoxStarsVisible.Size = new Size(85, 17);
		this.checkBoxStarsVisible.TabIndex = 57;
		this.checkBoxStarsVisible.Text = StringResources.Lookup(-53486041);
		this.checkBoxStarsVisible.UseVisualStyleBackColor = true;

		this.checkBoxPlanetsVisible.AutoSize = true;
		this.checkBoxPlanetsVisible.Location = new Point(10, 51);
		this.checkBoxPlanetsVisible.Name = StringResources.Lookup(-53515568);
		this.checkBoxPlanetsVisible.Size = new Size(177, 17);
		this.checkBoxPlanetsVisible.TabIndex = 56;
		this.checkBoxPlanetsVisible.Text = StringResources.Lookup(-53515604);
		this.checkBoxPlanetsVisible.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.checkBoxObjectsVisible);
		this.Name = StringResources.Lookup(-53487111);
		this.Size = new Size(300, 300);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
