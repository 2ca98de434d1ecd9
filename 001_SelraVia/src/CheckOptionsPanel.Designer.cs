using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelraVia;

public sealed partial class CheckOptionsPanel : UserControl
{
	private Options options;

	private IContainer components;

	private CheckBox checkBox1;

	private CheckBox checkBox2;

	private CheckBox checkBox3;

	public CheckOptionsPanel(Options options)
	{
		InitializeComponent();
		this.options = options;
		Text = StringResources.Lookup(-53520899);
		AppContext.AddBinding(checkBox1, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53520951));
		AppContext.AddBinding(checkBox2, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53520991));
		AppContext.AddBinding(checkBox3, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53521017));
		AppContext.AddBinding(checkBox2, StringResources.Lookup(-53518533), checkBox1, StringResources.Lookup(-53518498));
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
