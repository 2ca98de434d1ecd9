/*
 * Binds this page's controls to comet settings on the given Options through AppContext.AddBinding.
 * Comets drives both the header checkbox and whether the header panel is shown, so clearing it
 * hides that panel. The help link puts the default orbital-elements address back into the key box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class CometsPage : BasePanel
{
	private System.ComponentModel.IContainer components;

	public CometsPage(Options options)
	{
		this.InitializeComponent();
		this.options = options;
		this.Text = "CometsLabelsVisible";
		this.headerCheck.Name = StringResources.Lookup(-53487382);
		AppContext.AddBinding(this.headerCheck, "Checked", options, "Comets");
		AppContext.AddBinding(this.headerPanel, "Visible", options, "Comets");
		AppContext.AddBinding(this.footerCheck, "Checked", options, "CometLabels");
		AppContext.AddBinding(this.pathTextBox, "Text", options, StringResources.Lookup(-53513117));
		AppContext.AddBinding(this.keyTextBox, "Text", options, "CometsOrbitalElementsUri");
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
		this.headerPanel.SuspendLayout();
		this.detailsGroup.SuspendLayout();
		this.SuspendLayout();
		this.helpLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.helpLink_LinkClicked);
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Name = StringResources.Lookup(-53487587);
		this.headerPanel.ResumeLayout(false);
		this.headerPanel.PerformLayout();
		this.detailsGroup.ResumeLayout(false);
		this.detailsGroup.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	private void helpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Changes only the text box; options is not set directly here.
		this.keyTextBox.Text = options.CometsOrbitalElementsUriDefault;
	}
}
