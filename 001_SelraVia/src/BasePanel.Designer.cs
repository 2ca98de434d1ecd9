using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using SelraVia;

public partial class BasePanel : UserControl
{
	protected Options options;

	protected ProgressDialog worker;

	protected Thread updateThread;

	private IContainer components;

	protected CheckBox headerCheck;

	protected Panel headerPanel;

	protected CheckBox footerCheck;

	protected GroupBox detailsGroup;

	protected Label pathLabel;

	protected Button browseButton;

	protected TextBox pathTextBox;

	protected Label keyLabel;

	protected TextBox keyTextBox;

	protected Button testButton;

	protected LinkLabel helpLink;

	public BasePanel()
	{
		InitializeComponent();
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
