/*
 * Hosts a fixed list of option pages inside one panel and shows only the page picked in a list
 * box. Every page edits the same Options instance directly. A clone taken at construction is the
 * rollback, applied on close unless the result is OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

/// <summary>
/// The options dialog: the option pages, listed by their translated captions, all bound to one
/// Options object. OK saves it; Cancel (or closing) puts back the copy taken on open.
/// </summary>
public sealed class OptionsDialog : Form
{
	private ListBox pageList;
	private Panel pagePanel;
	private Button okButton;
	private Button cancelButton;

	private Options options;
	private Options copy;
	private Control[] pages;

	public OptionsDialog(Options options)
	{
		InitializeComponent();
		this.options = options;
		// Taken before the pages exist, since some page constructors write their options.
		this.copy = (Options)options.Clone();
		this.pages = new Control[]
		{
			new CometsPage(options),
			new ConnectionPanel(options),
			new DisplayOptionsPage(options),
			new DisplayOptionsPanel(options),
			new MeteorsLabelsPage(options),
			new ConstellationOptionsView(options),
			new OptionsPanel(options),
			new SatelliteOptionsControl(options),
			new SunSohoPage(options),
			new ImageSettingsControl(options),
			new FolderOptionsControl(options),
			new CheckOptionsPanel(options),
			new RadioOptionsPanel(options),
			new OpticsSettingsControl(options),
		};
		foreach (Control page in this.pages)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			this.pagePanel.Controls.Add(page);
			// List entries are added in page order, so a list index is also the index into pages.
			this.pageList.Items.Add(AppContext.Translator.Translate(page.Text));
		}
		AppContext.Translator.Translate(this);
		// Raises SelectedIndexChanged, which reveals the first page; until then every page is
		// hidden.
		this.pageList.SelectedIndex = 0;
	}

	private void pageList_SelectedIndexChanged(object sender, EventArgs e)
	{
		for (int i = 0; i < this.pages.Length; i++)
			this.pages[i].Visible = i == this.pageList.SelectedIndex;
	}

	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		// Any other result, including closing from the title bar, restores the copy.
		if (this.DialogResult == DialogResult.OK)
			this.options.Save();
		else
			this.options.Set(this.copy);
		base.OnFormClosed(e);
	}

	private void InitializeComponent()
	{
		this.pageList = new ListBox();
		this.pagePanel = new Panel();
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.SuspendLayout();

		this.pageList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		this.pageList.IntegralHeight = false;
		this.pageList.Location = new Point(12, 12);
		this.pageList.Name = "pageList";
		this.pageList.Size = new Size(160, 300);
		this.pageList.TabIndex = 0;
		this.pageList.SelectedIndexChanged += new EventHandler(this.pageList_SelectedIndexChanged);

		this.pagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.pagePanel.Location = new Point(180, 12);
		this.pagePanel.Name = "pagePanel";
		this.pagePanel.Size = new Size(300, 300);
		this.pagePanel.TabIndex = 1;

		this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Location = new Point(324, 322);
		this.okButton.Name = "okButton";
		this.okButton.Size = new Size(75, 23);
		this.okButton.TabIndex = 2;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;

		this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new Point(405, 322);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new Size(75, 23);
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.UseVisualStyleBackColor = true;

		this.AcceptButton = this.okButton;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new Size(492, 357);
		this.Controls.Add(this.pageList);
		this.Controls.Add(this.pagePanel);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "OptionsDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Options";
		this.ResumeLayout(false);
	}
}
