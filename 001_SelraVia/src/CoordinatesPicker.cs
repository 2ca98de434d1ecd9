/*
 * Shows an equatorial coordinate in the inherited link label and lets the user change it. The
 * constructor gives the inherited button an image and registers the edit handler through
 * AddClicked, so clicking either the button or the link opens CoordinateEditDialog seeded with the
 * current value. On OK, SetCoordinates stores the result and rewrites the label text.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia.Core.Coordinates;

public sealed class CoordinatesPicker : ActionLinkControl
{
	private CrdsEquatorial curPos;
	private System.ComponentModel.IContainer components;

	public CoordinatesPicker()
	{
		InitializeComponent();

		ActionButton.Image = LocalizedResources.LoadBitmapResource03();
		AddClicked(new EventHandler(btnEditPosition_Click));
	}


	private void btnEditPosition_Click(object sender, EventArgs e)
	{
		// The dialog is disposed when the using block ends, whether or not the user confirmed.
		using (CoordinateEditDialog f = new CoordinateEditDialog(GetCoordinates()))
		if (f.ShowDialog() == DialogResult.OK) {
			SetCoordinates(f.GetEquatorialCoords());
		}
	}

	public CrdsEquatorial GetCoordinates()
	{
		return curPos;
	}
	public void SetCoordinates(CrdsEquatorial pos)
	{
		curPos = pos;
		InfoLink.Text = curPos.ToString();
	}

	[Browsable(false)]
	public override string Text {
		get {
			// In the designer a fixed placeholder is shown instead of the label text.
			if (this.DesignMode)
				return "carence";

			return InfoLink.Text;
		}
	}

	// Clean up any resources being used.
	override protected void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		//
		//CoordinatesPicker
		//
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	}
}
