/*
 * Shows a list of MagnitudePoint items in a ListView. The constructor keeps the caller's list,
 * builds the controls, translates the form and its four column headers, and then fills the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class ItemListForm : Form
{
	private MagnitudePoint selectedPoint;

	private List<MagnitudePoint> points;

	private int currentIndex;

	private IContainer components;

	private ListView listView;

	private ColumnHeader columnHeader1;

	private ColumnHeader columnHeader2;

	private ColumnHeader columnHeader3;

	private ColumnHeader columnHeader4;

	private Button button1;

	private Label label1;

	private bool initializing = true;

	public ItemListForm(List<MagnitudePoint> points)
	{
		// Only the reference is stored, so later changes the caller makes to this list are visible
		// to the form.
		this.points = points;
		InitializeComponent();
		AppContext.Translator.Translate(this);
		// Each header's Tag gets the same translated caption as its Text, because the assignment
		// expression yields the value assigned to Text.
		columnHeader1.Tag = (columnHeader1.Text = AppContext.Translator.Translate(StringResources.Lookup(-53521237)));
		columnHeader2.Tag = (columnHeader2.Text = AppContext.Translator.Translate(StringResources.Lookup(-53521259)));
		columnHeader3.Tag = (columnHeader3.Text = AppContext.Translator.Translate(StringResources.Lookup(-53520528)));
		columnHeader4.Tag = (columnHeader4.Text = AppContext.Translator.Translate(StringResources.Lookup(-53520548)));
		// Filling comes last, after the controls exist and the headers have their captions.
		FillList();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
