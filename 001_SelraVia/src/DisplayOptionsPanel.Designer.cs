using System;
using System.ComponentModel;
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
}
