using System.Windows.Forms;

/// <summary>
/// A tool strip item that hosts a TimeDisplayControl, so a tool bar can show and pick a date.
/// </summary>
public class ToolStripHostItem : ToolStripControlHost
{
	public ToolStripHostItem() : base(new TimeDisplayControl())
	{
	}

	public TimeDisplayControl GetHostedControl()
	{
		return (TimeDisplayControl)Control;
	}
}
