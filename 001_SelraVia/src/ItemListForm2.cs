/*
 * Shows a caller-supplied list of EphemerisOptions entries in a three-column list view and lets
 * the user add, edit and delete them. The columns are the object name with its icon, the start
 * time and the end time, with both times in local time. Buttons, double-click and the context menu
 * all call the same Edit, Delete and AddNewEntry methods. Each of these ends by rebuilding the
 * rows through UpdateList and invalidating the main sky map. Each row's Tag holds its entry, which
 * is how a selected row is mapped back to its data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class ItemListForm2 : Form
{
    /// <summary>
    /// Holds the caller's list itself, not a copy, so Delete removes entries from the caller's list
    /// too.
    /// </summary>
    private List<EphemerisOptions> data;

    private System.ComponentModel.IContainer components;
    private ListView listView;
    private ColumnHeader ColumnFeatureHeader;
    private ColumnHeader ColumnDateTime1Header;
    private ColumnHeader ColumnDateTime2Header;
    private Button btnClose;
    private ContextMenuStrip cms;
    private ToolStripMenuItem mniAdd;
    private ToolStripSeparator mniSeparator;
    private ToolStripMenuItem mniEdit;
    private ToolStripMenuItem mniDelete;
    private Button btnAdd;
    private Button btnDelete;
    private Button btnEdit;

    public ItemListForm2(List<EphemerisOptions> tracks)
    {
        InitializeComponent();

        data = tracks;
        // Rows use the body's type name as their image key, so these image lists need an image
        // under that name for an icon to appear.
        listView.SmallImageList = listView.LargeImageList =
            SkyModel.ObjectImages;

        Localize();
        UpdateList();
    }

    private void Close_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        Edit();
    }

    private void listView_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Delete and Edit need a selected row; cms_Opening copies both of these states onto the
        // context menu.
        btnDelete.Enabled = btnEdit.Enabled = listView.SelectedItems.Count > 0;
    }

    private void Edit()
    {
        if (listView.SelectedItems.Count > 0)
        {
            // Tag was set in UpdateList, so the cast yields the entry behind the selected row.
            EphemerisOptions entry = (EphemerisOptions)listView.SelectedItems[0].Tag;
            using (DateRangeDialog form =
                new DateRangeDialog(entry))
            if (form.ShowDialog() == DialogResult.OK)
            {
                EphemerisOptions edited = form.GetOptions();
                // OK has written the new values into the entry itself, which the dialog returns;
                // UpdateTrack computes its points again before the list is rebuilt.
                SkyModel.UpdateTrack(ref edited);

                UpdateList();
                AppContext.MainForm.SkyMap.Invalidate();
            }
        }
    }

    private void Delete()
    {
        if (listView.SelectedItems.Count > 0)
        {
            EphemerisOptions entry = (EphemerisOptions)listView.SelectedItems[0].Tag;

            data.Remove(entry);

            AppContext.MainForm.SkyMap.Invalidate();

            UpdateList();
        }
    }

    /// <summary>
    /// Adds a new entry
    /// </summary>
    private void AddNewEntry()
    {
        using (DateRangeDialog form = new DateRangeDialog())
        if (form.ShowDialog() == DialogResult.OK)
        {
            EphemerisOptions entry = form.GetOptions();
            // As in Edit, UpdateTrack runs before the entry is stored and before the map is
            // redrawn.
            SkyModel.UpdateTrack(ref entry);
            SkyModel.Tracks.Add(entry);

            UpdateList();

            AppContext.MainForm.SkyMap.Invalidate();
        }
    }

    /// <summary>
    /// Updates the list of entries
    /// </summary>
    private void UpdateList()
    {
        // BeginUpdate and EndUpdate hold back repainting while all rows are cleared and re-added.
        listView.BeginUpdate();
        listView.Items.Clear();

        string name;
        foreach (EphemerisOptions entry in data)
        {
            // Index 0 is read, so GetObjectNames must return at least one name for every body.
            name = AppContext.GetObjectNames(entry.Body)[0];

            ListViewItem item = new ListViewItem(
                name,                                   // name
                entry.Body.GetType().Name);         // image key

            // Entries keep universal times; they are converted to local time only for display.
            CalendarDate dt1 =
                AppContext.Settings.UniversalToLocalTime(
                new CalendarDate(entry.StartTime));     // start

            CalendarDate dt2 =
                AppContext.Settings.UniversalToLocalTime(
                new CalendarDate(entry.EndTime));       // end

            item.SubItems.Add(AppContext.FormatDateTime(dt1));      // start
            item.SubItems.Add(AppContext.FormatDateTime(dt2));      // end

            item.Tag = entry;
            listView.Items.Add(item);
        }

        listView.EndUpdate();
        // Called directly so that Delete and Edit match the selection, which the rebuild has
        // emptied.
        listView_SelectedIndexChanged(this, new EventArgs());
    }

    private void Add_Click(object sender, EventArgs e)
    {
        AddNewEntry();
    }

    private void Delete_Click(object sender, EventArgs e)
    {
        Delete();
    }

    private void Edit_Click(object sender, EventArgs e)
    {
        Edit();
    }

    private void cms_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Opening borrows the button states so the menu items match the selection; mniAdd is never
        // disabled.
        mniEdit.Enabled = btnEdit.Enabled;
        mniDelete.Enabled = btnDelete.Enabled;
    }

    private void Localize()
    {
        // Runs first, so the header and menu texts assigned below override whatever it sets.
        AppContext.Translator.Translate(this);

        // list's header
        ColumnFeatureHeader.Text = AppContext.Translator.Translate(StringResources.Lookup(-53517193));
        ColumnDateTime1Header.Text = AppContext.Translator.Translate(StringResources.Lookup(-53517227));
        ColumnDateTime2Header.Text = AppContext.Translator.Translate(StringResources.Lookup(-53517260));

        // context menu
        mniAdd.Text = AppContext.Translator.Translate(StringResources.Lookup(-53517291));
        mniDelete.Text = AppContext.Translator.Translate(StringResources.Lookup(-53517079));
        mniEdit.Text = AppContext.Translator.Translate(StringResources.Lookup(-53517106));
    }

    private void mniAdd_Click(object sender, EventArgs e)
    {
        AddNewEntry();
    }

    private void mniEdit_Click(object sender, EventArgs e)
    {
        Edit();
    }

    private void mniDelete_Click(object sender, EventArgs e)
    {
        Delete();
    }

    /// <summary>
    /// components holds only the context menu; base.Dispose disposes the child controls.
    /// </summary>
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
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemListForm2));
        listView = new ListView();
        ColumnFeatureHeader = new ColumnHeader();
        ColumnDateTime1Header = new ColumnHeader();
        ColumnDateTime2Header = new ColumnHeader();
        cms = new ContextMenuStrip(components);
        mniAdd = new ToolStripMenuItem();
        mniSeparator = new ToolStripSeparator();
        mniEdit = new ToolStripMenuItem();
        mniDelete = new ToolStripMenuItem();
        btnClose = new Button();
        btnAdd = new Button();
        btnDelete = new Button();
        btnEdit = new Button();
        cms.SuspendLayout();
        SuspendLayout();
        // 
        // listView
        // 
        listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        listView.Columns.AddRange(new ColumnHeader[] {
            ColumnFeatureHeader,
            ColumnDateTime1Header,
            ColumnDateTime2Header });
        listView.ContextMenuStrip = cms;
        listView.FullRowSelect = true;
        listView.GridLines = true;
        listView.Location = new Point(12, 20);
        listView.MultiSelect = false;
        listView.Name = StringResources.Lookup(-53517139);
        listView.Size = new Size(440, 307);
        listView.TabIndex = 0;
        listView.UseCompatibleStateImageBehavior = false;
        listView.View = View.Details;
        listView.MouseDoubleClick += new MouseEventHandler(listView_MouseDoubleClick);
        listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
        // 
        // ColumnFeatureHeader
        // 
        ColumnFeatureHeader.Text = StringResources.Lookup(-53520418);
        ColumnFeatureHeader.Width = 195;
        // 
        // ColumnDateTime1Header
        // 
        ColumnDateTime1Header.Text = StringResources.Lookup(-53517123);
        ColumnDateTime1Header.Width = 120;
        // 
        // ColumnDateTime2Header
        // 
        ColumnDateTime2Header.Text = StringResources.Lookup(-53517172);
        ColumnDateTime2Header.Width = 120;
        // 
        // cms
        // 
        cms.Items.AddRange(new ToolStripItem[] {
            mniAdd,
            mniSeparator,
            mniEdit,
            mniDelete });
        cms.Name = StringResources.Lookup(-53517155);
        cms.Size = new Size(117, 76);
        cms.Opening += new System.ComponentModel.CancelEventHandler(cms_Opening);
        // 
        // mniAdd
        // 
        mniAdd.Name = StringResources.Lookup(-53516436);
        mniAdd.Size = new Size(116, 22);
        mniAdd.Text = StringResources.Lookup(-53516430);
        mniAdd.Click += new EventHandler(mniAdd_Click);
        // 
        // mniSeparator
        // 
        mniSeparator.Name = StringResources.Lookup(-53516479);
        mniSeparator.Size = new Size(113, 6);
        // 
        // mniEdit
        // 
        mniEdit.Name = StringResources.Lookup(-53516451);
        mniEdit.Size = new Size(116, 22);
        mniEdit.Text = StringResources.Lookup(-53516510);
        mniEdit.Click += new EventHandler(mniEdit_Click);
        // 
        // mniDelete
        // 
        mniDelete.Name = StringResources.Lookup(-53516496);
        mniDelete.Size = new Size(116, 22);
        mniDelete.Text = StringResources.Lookup(-53516541);
        mniDelete.Click += new EventHandler(mniDelete_Click);
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnClose.Location = new Point(381, 335);
        btnClose.Name = StringResources.Lookup(-53520496);
        btnClose.Size = new Size(71, 24);
        btnClose.TabIndex = 50;
        btnClose.Text = StringResources.Lookup(-53526242);
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += new EventHandler(Close_Click);
        // 
        // btnAdd
        // 
        btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnAdd.Image = (Image)resources.GetObject(StringResources.Lookup(-53516522));
        btnAdd.Location = new Point(12, 335);
        btnAdd.Name = StringResources.Lookup(-53516317);
        btnAdd.Size = new Size(24, 24);
        btnAdd.TabIndex = 54;
        btnAdd.UseVisualStyleBackColor = true;
        btnAdd.Click += new EventHandler(Add_Click);
        // 
        // btnDelete
        // 
        btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnDelete.Enabled = false;
        btnDelete.Image = (Image)resources.GetObject(StringResources.Lookup(-53516298));
        btnDelete.Location = new Point(42, 335);
        btnDelete.Name = StringResources.Lookup(-53516340);
        btnDelete.Size = new Size(24, 24);
        btnDelete.TabIndex = 55;
        btnDelete.UseVisualStyleBackColor = true;
        btnDelete.Click += new EventHandler(Delete_Click);
        // 
        // btnEdit
        // 
        btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnEdit.Enabled = false;
        btnEdit.Image = (Image)resources.GetObject(StringResources.Lookup(-53516324));
        btnEdit.Location = new Point(72, 335);
        btnEdit.Name = StringResources.Lookup(-53516376);
        btnEdit.Size = new Size(24, 24);
        btnEdit.TabIndex = 56;
        btnEdit.UseVisualStyleBackColor = true;
        btnEdit.Click += new EventHandler(Edit_Click);
        // 
        // ItemListForm2
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(464, 368);
        Controls.Add(btnEdit);
        Controls.Add(btnDelete);
        Controls.Add(btnAdd);
        Controls.Add(btnClose);
        Controls.Add(listView);
        MinimumSize = new Size(472, 280);
        Name = StringResources.Lookup(-53516354);
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringResources.Lookup(-53516354);
        cms.ResumeLayout(false);
        ResumeLayout(false);
    }
}
