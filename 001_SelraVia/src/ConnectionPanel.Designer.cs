using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed partial class ConnectionPanel : BasePanel
{
	private IContainer components;

	public ConnectionPanel(Options options)
	{
		InitializeComponent();
		this.options = options;
		Text = StringResources.Lookup(-53521082);
		headerCheck.Name = StringResources.Lookup(-53519549);
		AppContext.AddBinding(headerCheck, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53521082));
		AppContext.AddBinding(headerPanel, StringResources.Lookup(-53518533), options, StringResources.Lookup(-53521082));
		AppContext.AddBinding(footerCheck, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53521066));
		AppContext.AddBinding(pathTextBox, StringResources.Lookup(-53521107), options, StringResources.Lookup(-53521098));
		AppContext.AddBinding(keyTextBox, StringResources.Lookup(-53521107), options, StringResources.Lookup(-53521133));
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
		this.headerPanel.SuspendLayout();
		this.detailsGroup.SuspendLayout();
		this.SuspendLayout();
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Name = "ConnectionPanel";
		this.headerPanel.ResumeLayout(false);
		this.headerPanel.PerformLayout();
		this.detailsGroup.ResumeLayout(false);
		this.detailsGroup.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
