using System;
using System.ComponentModel;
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

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
