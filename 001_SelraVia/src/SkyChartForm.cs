/*
 * A window that obtains a catalog, either by running a conversion job against a server address or
 * by reading a local path, then lists its stars, markers and bodies in a grouped list and plots
 * stars and markers on a disc chart. A click on the download button clears the list, picks a
 * folder, optionally runs the job, builds a CatalogReader into the shared catalog field, adds one
 * row per record with the record object in Tag, and invalidates the chart. Painting reads that
 * catalog and the list's selection, so selecting a row redraws the chart with that record ringed.
 * Two link-styled cells open detail message boxes when clicked. While the current-time box is
 * checked and the server source is chosen, changes to the time control rewrite the server address
 * from the chosen date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The download dialog window.
/// </summary>
public sealed class SkyChartForm : Form
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Eight columns. A star row fills all eight cells (its text plus seven sub-items), while
    /// marker and body rows fill only the first three.
    /// </summary>
    private ListView listView;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader5;
    private ColumnHeader columnHeader6;
    private ColumnHeader columnHeader7;
    private ColumnHeader columnHeader8;

    private PictureBox chartPictureBox;
    private Label totalLabel;
    private RadioButton serverRadioButton;
    private TextBox addressTextBox;
    private RadioButton localRadioButton;
    private TextBox pathTextBox;
    private TimeDisplayControl timeDisplay;
    private Panel serverPanel;
    private Panel localPanel;
    private Button downloadButton;
    private GroupBox sourcesGroupBox;
    private GroupBox listGroupBox;
    private Button closeButton;
    private CheckBox currentTimeCheckBox;

    protected System.Windows.Forms.Button BrowseButton;

    /// <summary>
    /// Stays null until a download succeeds. A failed load leaves the previous catalog in place.
    /// </summary>
    private CatalogReader catalog = null;

    /// <summary>
    /// Initializes a new instance of the SkyChartForm class.
    /// </summary>
    public SkyChartForm()
    {
        // Controls must exist before translation, the bindings and the list groups below can touch
        // them.
        InitializeComponent();

        AppContext.Translator.Translate(this);
        // Each of the three bindings ties a property of a panel or the time control to a property
        // of its check box or radio button, using the same pair of looked-up property names each
        // time.
        AppContext.AddBinding(this.timeDisplay, StringResources.Lookup(-53518533), currentTimeCheckBox, StringResources.Lookup(-53518498));
        AppContext.AddBinding(this.localPanel, StringResources.Lookup(-53518533), localRadioButton, StringResources.Lookup(-53518498));
        AppContext.AddBinding(this.serverPanel, StringResources.Lookup(-53518533), serverRadioButton, StringResources.Lookup(-53518498));

        // The group keys added here are the same lookup keys downloadButton_Click uses to place
        // rows, so the two must stay in step.
        listView.Groups.Add(new ListViewGroup(StringResources.Lookup(-53539633), AppContext.Translator.Translate(StringResources.Lookup(-53539625))));
        listView.Groups.Add(new ListViewGroup(StringResources.Lookup(-53539662), AppContext.Translator.Translate(StringResources.Lookup(-53539707))));
        listView.Groups.Add(new ListViewGroup(StringResources.Lookup(-53538973), AppContext.Translator.Translate(StringResources.Lookup(-53538966))));

        // The value-changed handler is already registered by InitializeComponent, so it is in
        // place before the time is set here.
        timeDisplay.SetJulianDate(SkyModel.GetJulianDay());
        AppContext.Translator.Translate(this);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected  override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the 256-pixel chart at the top left, the sources group to its right and the list
    /// group below. Each container's SuspendLayout is paired with a ResumeLayout and PerformLayout
    /// at the end.
    /// </summary>
    private void InitializeComponent()
    {
        this.listView = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
        this.chartPictureBox = new System.Windows.Forms.PictureBox();
        this.totalLabel = new System.Windows.Forms.Label();
        this.serverRadioButton = new System.Windows.Forms.RadioButton();
        this.addressTextBox = new System.Windows.Forms.TextBox();
        this.localRadioButton = new System.Windows.Forms.RadioButton();
        this.pathTextBox = new System.Windows.Forms.TextBox();
        this.serverPanel = new System.Windows.Forms.Panel();
        this.currentTimeCheckBox = new System.Windows.Forms.CheckBox();
        this.localPanel = new System.Windows.Forms.Panel();
        this.BrowseButton = new System.Windows.Forms.Button();
        this.downloadButton = new System.Windows.Forms.Button();
        this.sourcesGroupBox = new System.Windows.Forms.GroupBox();
        this.listGroupBox = new System.Windows.Forms.GroupBox();
        this.closeButton = new System.Windows.Forms.Button();
        this.timeDisplay = new TimeDisplayControl();
        ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).BeginInit();
        this.serverPanel.SuspendLayout();
        this.localPanel.SuspendLayout();
        this.sourcesGroupBox.SuspendLayout();
        this.listGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // listView
        // 
        this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2,
        this.columnHeader3,
        this.columnHeader4,
        this.columnHeader5,
        this.columnHeader6,
        this.columnHeader7,
        this.columnHeader8});
        this.listView.FullRowSelect = true;
        this.listView.GridLines = true;
        this.listView.Location = new System.Drawing.Point(9, 19);
        this.listView.MultiSelect = false;
        this.listView.Name = StringResources.Lookup(-53538105);
        this.listView.ShowItemToolTips = true;
        this.listView.Size = new System.Drawing.Size(600, 164);
        this.listView.TabIndex = 0;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = System.Windows.Forms.View.Details;
        this.listView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseClick);
        this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
        this.listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = StringResources.Lookup(-53538089);
        this.columnHeader1.Width = 70;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = StringResources.Lookup(-53511407);
        this.columnHeader2.Width = 70;
        // 
        // columnHeader3
        // 
        this.columnHeader3.Text = StringResources.Lookup(-53538088);
        this.columnHeader3.Width = 70;
        // 
        // columnHeader4
        // 
        this.columnHeader4.Text = StringResources.Lookup(-53538141);
        this.columnHeader4.Width = 70;
        // 
        // columnHeader5
        // 
        this.columnHeader5.Text = StringResources.Lookup(-53538124);
        this.columnHeader5.Width = 70;
        // 
        // columnHeader6
        // 
        this.columnHeader6.Text = StringResources.Lookup(-53538116);
        this.columnHeader6.Width = 70;
        // 
        // columnHeader7
        // 
        this.columnHeader7.Text = StringResources.Lookup(-53538169);
        this.columnHeader7.Width = 70;
        // 
        // columnHeader8
        // 
        this.columnHeader8.Text = StringResources.Lookup(-53538162);
        this.columnHeader8.Width = 70;
        // 
        // chartPictureBox
        // 
        this.chartPictureBox.Cursor = System.Windows.Forms.Cursors.Cross;
        this.chartPictureBox.Location = new System.Drawing.Point(12, 12);
        this.chartPictureBox.Name = StringResources.Lookup(-53538145);
        this.chartPictureBox.Size = new System.Drawing.Size(256, 256);
        this.chartPictureBox.TabIndex = 1;
        this.chartPictureBox.TabStop = false;
        this.chartPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.chartPictureBox_Paint);
        // 
        // totalLabel
        // 
        this.totalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.totalLabel.AutoSize = true;
        this.totalLabel.Location = new System.Drawing.Point(6, 188);
        this.totalLabel.Name = StringResources.Lookup(-53539486);
        this.totalLabel.Size = new System.Drawing.Size(106, 13);
        this.totalLabel.TabIndex = 2;
        this.totalLabel.Text = StringResources.Lookup(-53539461);
        // 
        // serverRadioButton
        // 
        this.serverRadioButton.AutoSize = true;
        this.serverRadioButton.Checked = true;
        this.serverRadioButton.Location = new System.Drawing.Point(9, 21);
        this.serverRadioButton.Name = StringResources.Lookup(-53539491);
        this.serverRadioButton.Size = new System.Drawing.Size(150, 17);
        this.serverRadioButton.TabIndex = 4;
        this.serverRadioButton.TabStop = true;
        this.serverRadioButton.Text = StringResources.Lookup(-53539543);
        this.serverRadioButton.UseVisualStyleBackColor = true;
        // 
        // addressTextBox
        // 
        this.addressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.addressTextBox.Enabled = false;
        this.addressTextBox.Location = new System.Drawing.Point(19, 4);
        this.addressTextBox.Name = StringResources.Lookup(-53539570);
        this.addressTextBox.Size = new System.Drawing.Size(313, 20);
        this.addressTextBox.TabIndex = 5;
        // 
        // localRadioButton
        // 
        this.localRadioButton.AutoSize = true;
        this.localRadioButton.Location = new System.Drawing.Point(9, 110);
        this.localRadioButton.Name = StringResources.Lookup(-53539554);
        this.localRadioButton.Size = new System.Drawing.Size(169, 17);
        this.localRadioButton.TabIndex = 6;
        this.localRadioButton.Text = StringResources.Lookup(-53539339);
        this.localRadioButton.UseVisualStyleBackColor = true;
        // 
        // pathTextBox
        // 
        this.pathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.pathTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.pathTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
        this.pathTextBox.Location = new System.Drawing.Point(19, 4);
        this.pathTextBox.Name = StringResources.Lookup(-53539373);
        this.pathTextBox.Size = new System.Drawing.Size(284, 20);
        this.pathTextBox.TabIndex = 7;
        // 
        // serverPanel
        // 
        this.serverPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.serverPanel.Controls.Add(this.currentTimeCheckBox);
        this.serverPanel.Controls.Add(this.timeDisplay);
        this.serverPanel.Controls.Add(this.addressTextBox);
        this.serverPanel.Location = new System.Drawing.Point(9, 41);
        this.serverPanel.Name = StringResources.Lookup(-53539422);
        this.serverPanel.Size = new System.Drawing.Size(338, 60);
        this.serverPanel.TabIndex = 10;
        // 
        // currentTimeCheckBox
        // 
        this.currentTimeCheckBox.AutoSize = true;
        this.currentTimeCheckBox.Checked = true;
        this.currentTimeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.currentTimeCheckBox.Location = new System.Drawing.Point(20, 33);
        this.currentTimeCheckBox.Name = StringResources.Lookup(-53539394);
        this.currentTimeCheckBox.Size = new System.Drawing.Size(106, 17);
        this.currentTimeCheckBox.TabIndex = 10;
        this.currentTimeCheckBox.Text = StringResources.Lookup(-53539448);
        this.currentTimeCheckBox.UseVisualStyleBackColor = true;
        this.currentTimeCheckBox.CheckedChanged += new System.EventHandler(this.currentTimeCheckBox_CheckedChanged);
        // 
        // localPanel
        // 
        this.localPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.localPanel.Controls.Add(this.BrowseButton);
        this.localPanel.Controls.Add(this.pathTextBox);
        this.localPanel.Location = new System.Drawing.Point(9, 133);
        this.localPanel.Name = StringResources.Lookup(-53539744);
        this.localPanel.Size = new System.Drawing.Size(338, 29);
        this.localPanel.TabIndex = 11;
        // 
        // BrowseButton
        // 
        this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.BrowseButton.Image = LocalizedResources.LoadBitmapResource24();
        this.BrowseButton.Location = new System.Drawing.Point(308, 1);
        this.BrowseButton.Name = StringResources.Lookup(-53519643);
        this.BrowseButton.Size = new System.Drawing.Size(24, 24);
        this.BrowseButton.TabIndex = 12;
        this.BrowseButton.UseVisualStyleBackColor = true;
        this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
        // 
        // downloadButton
        // 
        this.downloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.downloadButton.AutoSize = true;
        this.downloadButton.Location = new System.Drawing.Point(273, 228);
        this.downloadButton.Name = StringResources.Lookup(-53539713);
        this.downloadButton.Size = new System.Drawing.Size(74, 24);
        this.downloadButton.TabIndex = 12;
        this.downloadButton.Text = StringResources.Lookup(-53539774);
        this.downloadButton.UseVisualStyleBackColor = true;
        this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
        // 
        // sourcesGroupBox
        // 
        this.sourcesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.sourcesGroupBox.Controls.Add(this.serverRadioButton);
        this.sourcesGroupBox.Controls.Add(this.downloadButton);
        this.sourcesGroupBox.Controls.Add(this.localRadioButton);
        this.sourcesGroupBox.Controls.Add(this.localPanel);
        this.sourcesGroupBox.Controls.Add(this.serverPanel);
        this.sourcesGroupBox.Location = new System.Drawing.Point(274, 6);
        this.sourcesGroupBox.Name = StringResources.Lookup(-53539757);
        this.sourcesGroupBox.Size = new System.Drawing.Size(355, 262);
        this.sourcesGroupBox.TabIndex = 13;
        this.sourcesGroupBox.TabStop = false;
        this.sourcesGroupBox.Text = StringResources.Lookup(-53539805);
        // 
        // listGroupBox
        // 
        this.listGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.listGroupBox.Controls.Add(this.listView);
        this.listGroupBox.Controls.Add(this.totalLabel);
        this.listGroupBox.Location = new System.Drawing.Point(12, 274);
        this.listGroupBox.Name = StringResources.Lookup(-53539779);
        this.listGroupBox.Size = new System.Drawing.Size(617, 208);
        this.listGroupBox.TabIndex = 14;
        this.listGroupBox.TabStop = false;
        this.listGroupBox.Text = StringResources.Lookup(-53539828);
        // 
        // closeButton
        // 
        this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.closeButton.Location = new System.Drawing.Point(555, 490);
        this.closeButton.Name = StringResources.Lookup(-53520496);
        this.closeButton.Size = new System.Drawing.Size(74, 24);
        this.closeButton.TabIndex = 15;
        this.closeButton.Text = StringResources.Lookup(-53520799);
        this.closeButton.UseVisualStyleBackColor = true;
        // 
        // timeDisplay
        // 
        this.timeDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.timeDisplay.SetTimeFormat(DateKind.DateAndTime);
        this.timeDisplay.SetJulianDate(0);
        this.timeDisplay.Location = new System.Drawing.Point(233, 29);
        this.timeDisplay.Name = StringResources.Lookup(-53539814);
        this.timeDisplay.Size = new System.Drawing.Size(99, 22);
        this.timeDisplay.TabIndex = 9;
        this.timeDisplay.AddValueChanged(new System.EventHandler(this.timeDisplay_ValueChanged));
        // 
        // SkyChartForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(641, 522);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.listGroupBox);
        this.Controls.Add(this.sourcesGroupBox);
        this.Controls.Add(this.chartPictureBox);
        this.MinimumSize = new System.Drawing.Size(600, 500);
        this.Name = StringResources.Lookup(-53539608);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringResources.Lookup(-53539608);
        ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).EndInit();
        this.serverPanel.ResumeLayout(false);
        this.serverPanel.PerformLayout();
        this.localPanel.ResumeLayout(false);
        this.localPanel.PerformLayout();
        this.sourcesGroupBox.ResumeLayout(false);
        this.sourcesGroupBox.PerformLayout();
        this.listGroupBox.ResumeLayout(false);
        this.listGroupBox.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Redraws the whole chart on each paint: a black square, a gold disc inset by 5 pixels, then
    /// one marker per star and per catalog marker.
    /// </summary>
    private void DrawChart(Graphics graphics)
    {
        // Before any download the catalog is null, so the loop throws. The empty catch then leaves
        // only the background and disc on screen.
        try
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            graphics.FillRectangle(Brushes.Black, 0, 0, chartPictureBox.Width, chartPictureBox.Height);
            graphics.FillEllipse(Brushes.Gold, 5, 5, chartPictureBox.Width - 10, chartPictureBox.Height - 10);

            //
            // Draw stars
            //
            foreach (CatalogEntry entry in catalog.Stars)
            {
                // Stars are drawn filled. A record is ringed only when it is the Tag of the single
                // selected row (MultiSelect is off).
                DrawMarker(graphics, entry.Position, entry.Identifier, true,
                    ((listView.SelectedItems.Count > 0) &&
                    (listView.SelectedItems[0].Tag.Equals(entry))));
            }

            //
            // Draw markers
            //
            foreach (CatalogPoint marker in catalog.Markers)
            {
                DrawMarker(graphics, marker.Position, marker.Number, false,
                    ((listView.SelectedItems.Count > 0) &&
                    (listView.SelectedItems[0].Tag.Equals(marker))));
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Projects a sky position onto the chart and draws an optional dot, an optional red selection
    /// ring and the number label to the lower right of the point.
    /// </summary>
    private void DrawMarker(Graphics graphics, SkyPosition position, int label, bool filled, bool selected)
    {
        // Integer division: a 256-pixel box gives 128 - 10 = 118.
        double radius = chartPictureBox.Height / 2 - 10;

        // With radius 118, longitude 0 and latitude 0 give (123, 123). Longitude 90 at latitude 0
        // gives x = 5, and latitude 90 gives y = 5 whatever the longitude, since cos(90°) removes
        // the longitude term.
        float x = Convert.ToSingle(5 +
            radius - Math.Sin(AstronomyMath.DegreesToRadians(position.Longitude)) * radius * Math.Cos(AstronomyMath.DegreesToRadians(position.Latitude)));
        float y = Convert.ToSingle(5 +
            radius - Math.Sin(AstronomyMath.DegreesToRadians(position.Latitude)) * radius);

        if (filled == true)
        {
            graphics.FillEllipse(Brushes.Black, x - 1, y - 1, 2, 2);
        }
        if (selected == true)
        {
            graphics.DrawEllipse(Pens.Red, x - 3, y - 3, 6, 6);
        }
        // A new font is created and disposed for every marker drawn.
        using (Font font = new Font(StringResources.Lookup(-53520389), 8, FontStyle.Regular))
        {
            graphics.DrawString(label.ToString(), font, Brushes.White, x, y);
        }
    }

    /// <summary>
    /// Hit-tests the click down to a sub-item and reacts only to the two named link cells that
    /// downloadButton_Click creates on star rows.
    /// </summary>
    private void listView_MouseClick(object sender, MouseEventArgs e)
    {
        ListViewItem item = listView.GetItemAt(e.Location.X, e.Location.Y);
        if (item == null)
        {
            return;
        }

        ListViewItem.ListViewSubItem subItem =
            item.GetSubItemAt(e.Location.X, e.Location.Y);
        if (subItem == null)
        {
            return;
        }

        string message = string.Empty;

        if (subItem.Name == StringResources.Lookup(-53538124))
        {
            // Reads the first three characters of the flags text, one per line of the message, so
            // the text must be at least three characters long.
            message = AppContext.Translator.Translate(StringResources.Lookup(-53538992)) +
                StringResources.Lookup(-53539013) +
                AppContext.Translator.Translate(string.Format(StringResources.Lookup(-53539070), subItem.Text[0])) +
                StringResources.Lookup(-53538835) +
                AppContext.Translator.Translate(StringResources.Lookup(-53538828)) +
                StringResources.Lookup(-53539013) +
                AppContext.Translator.Translate(string.Format(StringResources.Lookup(-53538907), subItem.Text[1])) +
                StringResources.Lookup(-53538835) +
                AppContext.Translator.Translate(StringResources.Lookup(-53538940)) +
                StringResources.Lookup(-53539013) +
                AppContext.Translator.Translate(string.Format(StringResources.Lookup(-53539215), subItem.Text[2]));

            MessageBox.Show(message,
                AppContext.Translator.Translate(StringResources.Lookup(-53539248)),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Remark cells show their whole text inside one translated format.
        if (subItem.Name == StringResources.Lookup(-53539279))
        {
            message = AppContext.Translator.Translate(string.Format(StringResources.Lookup(-53539321),
                subItem.Text));
            MessageBox.Show(message,
                AppContext.Translator.Translate(StringResources.Lookup(-53539102)),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Gives the same two link cells a hand cursor, so the cursor matches the cells that
    /// listView_MouseClick acts on.
    /// </summary>
    private void listView_MouseMove(object sender, MouseEventArgs e)
    {
        ListViewItem item = listView.GetItemAt(e.Location.X, e.Location.Y);
        if (item == null)
        {
            return;
        }

        ListViewItem.ListViewSubItem subItem =
            item.GetSubItemAt(e.Location.X, e.Location.Y);
        if (subItem == null)
        {
            return;
        }

        if ((subItem.Name == StringResources.Lookup(-53538124)) || (subItem.Name == StringResources.Lookup(-53539279)))
        {
            listView.Cursor = Cursors.Hand;
        }
        else
        {
            listView.Cursor = Cursors.Default;
        }
    }

    private void chartPictureBox_Paint(object sender, PaintEventArgs e)
    {
        DrawChart(e.Graphics);
    }

    /// <summary>
    /// Repaints so the selection ring follows the selected row.
    /// </summary>
    private void listView_SelectedIndexChanged(object sender, EventArgs e)
    {
        chartPictureBox.Invalidate();
    }

    /// <summary>
    /// Results from an earlier download are discarded at once, even if this attempt later fails.
    /// </summary>
    private void downloadButton_Click(object sender, EventArgs e)
    {
        listView.Items.Clear();

        string folder;
        // A local source reads straight from the typed path. The server source converts into a
        // fixed folder under the system temp path.
        if (localRadioButton.Checked == true)
        {
            folder = pathTextBox.Text;
        }
        else
        {
            folder = Path.GetTempPath() + StringResources.Lookup(-53539127);
        }

        // The job receives the address, the target folder and three translated strings. A false
        // result stops here and leaves the list empty.
        if (serverRadioButton.Checked == true)
        {
            ConversionJob job = new ConversionJob(addressTextBox.Text,
                folder,
                AppContext.Translator.Translate(StringResources.Lookup(-53539105)),
                AppContext.Translator.Translate(StringResources.Lookup(-53539187)),
                AppContext.Translator.Translate(StringResources.Lookup(-53540490)));
            if (job.Run() == false)
            {
                return;
            }
        }

        try
        {
            // Any exception while reading is reported with its message, and the catalog field
            // keeps its previous value.
            catalog = new CatalogReader(folder);
        }
        catch (Exception ex)
        {
            MessageBox.Show(string.Format(
                AppContext.Translator.Translate(StringResources.Lookup(-53540490)), ex.Message),
                Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // One underlined font is shared by the flags and remark cells of every star row.
        Font linkFont = new Font(listView.Font, FontStyle.Underline);

        foreach (CatalogEntry entry in catalog.Stars)
        {
            ListViewItem entryItem = new ListViewItem();
            // Needed so the per-cell font and colour below take effect. Marker and body rows keep
            // the row style.
            entryItem.UseItemStyleForSubItems = false;
            entryItem.Group = listView.Groups[StringResources.Lookup(-53539633)];
            entryItem.Tag = entry;

            entryItem.Text = entry.Identifier.ToString();

            entryItem.SubItems.Add(entry.Position.ToString());
            entryItem.SubItems.Add(entry.GroupId.ToString());
            entryItem.SubItems.Add(entry.SourceId.ToString());

            ListViewItem.ListViewSubItem flagsItem = new ListViewItem.ListViewSubItem();
            flagsItem.Text = entry.Flags;
            // This name is what the click and mouse-move handlers compare against, so it must
            // match their lookup.
            flagsItem.Name = StringResources.Lookup(-53538124);
            flagsItem.Font = linkFont;
            flagsItem.ForeColor = Color.RoyalBlue;

            entryItem.SubItems.Add(flagsItem);
            entryItem.SubItems.Add(entry.Rank.ToString());
            entryItem.SubItems.Add(entry.Points.ToString());

            ListViewItem.ListViewSubItem remarkItem = new ListViewItem.ListViewSubItem();
            remarkItem.Text = entry.Remark;
            remarkItem.Name = StringResources.Lookup(-53539279);
            remarkItem.Font = linkFont;
            remarkItem.ForeColor = Color.RoyalBlue;

            entryItem.SubItems.Add(remarkItem);

            listView.Items.Add(entryItem);
        }

        foreach (CatalogPoint marker in catalog.Markers)
        {
            ListViewItem pointItem = new ListViewItem();
            pointItem.Group = listView.Groups[StringResources.Lookup(-53539662)];
            pointItem.Tag = marker;

            pointItem.Text = marker.Number.ToString();

            pointItem.SubItems.Add(marker.Position.ToString());
            pointItem.SubItems.Add(marker.Size.ToString());

            listView.Items.Add(pointItem);
        }

        foreach (BodyRecord body in catalog.Bodies)
        {
            ListViewItem bodyItem = new ListViewItem();
            bodyItem.Group = listView.Groups[StringResources.Lookup(-53538973)];
            bodyItem.Tag = body;

            bodyItem.Text = body.Number.ToString();

            // The sign of Latitude is shown as a suffix picked by sign, with the absolute value as
            // the number. For example, -3 and 3 show the same digits with different suffixes.
            bodyItem.SubItems.Add(string.Format(StringResources.Lookup(-53540518),
                Math.Abs(body.Latitude),
                (body.Latitude < 0 ? StringResources.Lookup(-53540559) : StringResources.Lookup(-53540567))));
            bodyItem.SubItems.Add(body.Value.ToString());

            listView.Items.Add(bodyItem);
        }

        // The translated prefix and a fixed suffix form one format string, and the catalog's
        // computed score fills it.
        totalLabel.Text = string.Format(
            AppContext.Translator.Translate(StringResources.Lookup(-53540551)) +
            StringResources.Lookup(-53540369), catalog.ComputeScore());

        chartPictureBox.Invalidate();
    }

    /// <summary>
    /// Converts the control's Julian date from universal to local time, takes the year and day
    /// number from it, and writes them into the address only while the server source and the
    /// current-time box are both checked.
    /// </summary>
    private void timeDisplay_ValueChanged(object sender, EventArgs e)
    {
        CalendarDate localDate = AppContext.Settings.UniversalToLocalTime(
            new CalendarDate(timeDisplay.GetJulianDate()));

        int day;
        int year;

        day = (int)localDate.GetDay();
        year = localDate.GetYear();

        if ((serverRadioButton.Checked == true) &&
            (currentTimeCheckBox.Checked == true))
        {
            addressTextBox.Text = string.Format(StringResources.Lookup(-53540365), year, day);
        }
    }

    /// <summary>
    /// The dialog starts from the current path text and replaces it only when the user confirms.
    /// </summary>
    private void BrowseButton_Click(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();

        dialog.Filter = StringResources.Lookup(-53540421);
        dialog.FileName = pathTextBox.Text;

        if (dialog.ShowDialog() == DialogResult.OK)
        {
            pathTextBox.Text = dialog.FileName;
        }
    }

    /// <summary>
    /// A checked box disables manual editing because the address is then generated from the time
    /// control. This matches the designer defaults: checked and disabled.
    /// </summary>
    private void currentTimeCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        addressTextBox.Enabled = !currentTimeCheckBox.Checked;
    }
}
