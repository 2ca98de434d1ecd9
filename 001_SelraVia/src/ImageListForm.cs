/*
 * Lists the photo files known to DssImages, one checkable row per image with its file name, file
 * size, centre RA and DEC, and width x height in arcminutes. From this list the user can add,
 * delete, rename or locate photos. Each row's Tag holds its FitsImage, so every handler goes from
 * the selected row back to its image. A row's check box mirrors the image's CenterSet flag, and
 * changing it redraws the main form's sky map. The constructor creates the controls, then
 * translates them, then fills the list, because FillList writes translated text into the
 * whole-list check box.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

#endregion

// Форма загрузки фотоснимков
public sealed class ImageListForm : Form
{
    #region Fields (13) 
    // Требуемая для конструктора переменная

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Rows carry their FitsImage in Tag; MultiSelect is off, so the handlers only look at
    /// SelectedItems[0].
    /// </summary>
    private System.Windows.Forms.ListView filesList;
    private System.Windows.Forms.ColumnHeader fileNameColumn;
    private System.Windows.Forms.ColumnHeader raColumn;
    private System.Windows.Forms.ColumnHeader decColumn;
    private System.Windows.Forms.ColumnHeader sizeColumn;
    private System.Windows.Forms.Button closeButton;
    /// <summary>
    /// Checking or clearing it sets every row's check box at once; its label shows the image count.
    /// </summary>
    private System.Windows.Forms.CheckBox wholeListCheck;
    private System.Windows.Forms.ColumnHeader fileSizeColumn;
    private System.Windows.Forms.Button showInAtlasButton;
    private System.Windows.Forms.Button deleteButton;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.Button renameButton;
    private System.Windows.Forms.ContextMenuStrip listMenu;
    private System.Windows.Forms.ToolStripMenuItem addMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
    private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
    private System.Windows.Forms.ToolStripSeparator menuSeparator;
    private System.Windows.Forms.ToolStripMenuItem showInAtlasMenuItem;


    #endregion Fields 
    #region Constructors (1) 

    public ImageListForm()
    {
        // Creates the controls and wires their events; Localize and FillList need them to exist.
        InitializeComponent();

        Localize();

        FillList();
    }

    #endregion Constructors 
    #region Methods (4) 

    // Protected Methods (1) 

    // Очистка всех используемых ресурсов.
    protected override void Dispose(bool disposing)
    {
        // components is the container of the context menu, so the menu is released here; the
        // form's own controls are released by base.Dispose.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    // Private Methods (2) 

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageListForm));
        this.filesList = new System.Windows.Forms.ListView();
        this.fileNameColumn = new System.Windows.Forms.ColumnHeader();
        this.fileSizeColumn = new System.Windows.Forms.ColumnHeader();
        this.raColumn = new System.Windows.Forms.ColumnHeader();
        this.decColumn = new System.Windows.Forms.ColumnHeader();
        this.sizeColumn = new System.Windows.Forms.ColumnHeader();
        this.closeButton = new System.Windows.Forms.Button();
        this.wholeListCheck = new System.Windows.Forms.CheckBox();
        this.showInAtlasButton = new System.Windows.Forms.Button();
        this.deleteButton = new System.Windows.Forms.Button();
        this.addButton = new System.Windows.Forms.Button();
        this.renameButton = new System.Windows.Forms.Button();
        this.listMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.showInAtlasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.listMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // lvFilesList
        // 
        this.filesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.filesList.CheckBoxes = true;
        this.filesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileNameColumn,
            this.fileSizeColumn,
            this.raColumn,
            this.decColumn,
            this.sizeColumn});
        this.filesList.ContextMenuStrip = this.listMenu;
        this.filesList.FullRowSelect = true;
        this.filesList.GridLines = true;
        this.filesList.HideSelection = false;
        this.filesList.LabelEdit = true;
        this.filesList.Location = new System.Drawing.Point(12, 33);
        this.filesList.MultiSelect = false;
        this.filesList.Name = "lvFilesList";
        this.filesList.Size = new System.Drawing.Size(588, 290);
        this.filesList.TabIndex = 0;
        this.filesList.UseCompatibleStateImageBehavior = false;
        this.filesList.View = System.Windows.Forms.View.Details;
        this.filesList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnItemChecked);
        this.filesList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnAfterLabelEdit);
        this.filesList.SelectedIndexChanged += new System.EventHandler(this.UpdateButtons);
        // 
        // columnHeader1
        // 
        this.fileNameColumn.Text = "File name";
        this.fileNameColumn.Width = 229;
        // 
        // columnHeader6
        // 
        this.fileSizeColumn.Text = "Размер (байт)";
        // 
        // columnHeader2
        // 
        this.raColumn.Text = "RA";
        this.raColumn.Width = 100;
        // 
        // columnHeader3
        // 
        this.decColumn.Text = "DEC";
        this.decColumn.Width = 100;
        // 
        // columnHeader4
        // 
        this.sizeColumn.Text = "Size (arcmin)";
        this.sizeColumn.Width = 70;
        // 
        // btnClose
        // 
        this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.closeButton.Location = new System.Drawing.Point(520, 331);
        this.closeButton.Name = "btnClose";
        this.closeButton.Size = new System.Drawing.Size(80, 26);
        this.closeButton.TabIndex = 1;
        this.closeButton.Text = "Close";
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
        // 
        // chbWholeList
        // 
        this.wholeListCheck.AutoSize = true;
        this.wholeListCheck.Location = new System.Drawing.Point(12, 10);
        this.wholeListCheck.Name = "chbHoleList";
        this.wholeListCheck.Size = new System.Drawing.Size(114, 17);
        this.wholeListCheck.TabIndex = 13;
        this.wholeListCheck.Text = "Whole list (0 files)";
        this.wholeListCheck.UseVisualStyleBackColor = true;
        this.wholeListCheck.CheckedChanged += new System.EventHandler(this.OnWholeListChanged);
        // 
        // btnStarData
        // 
        this.showInAtlasButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.showInAtlasButton.Enabled = false;
        this.showInAtlasButton.Image = ((System.Drawing.Image)(resources.GetObject("btnStarData.Image")));
        this.showInAtlasButton.Location = new System.Drawing.Point(102, 333);
        this.showInAtlasButton.Name = "btnStarData";
        this.showInAtlasButton.Size = new System.Drawing.Size(24, 24);
        this.showInAtlasButton.TabIndex = 59;
        this.showInAtlasButton.UseVisualStyleBackColor = true;
        this.showInAtlasButton.Click += new System.EventHandler(this.OnShowInAtlas);
        // 
        // btnDelete
        // 
        this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.deleteButton.Enabled = false;
        this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
        this.deleteButton.Location = new System.Drawing.Point(41, 333);
        this.deleteButton.Name = "btnDelete";
        this.deleteButton.Size = new System.Drawing.Size(24, 24);
        this.deleteButton.TabIndex = 58;
        this.deleteButton.UseVisualStyleBackColor = true;
        this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
        // 
        // btnAdd
        // 
        this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
        this.addButton.Location = new System.Drawing.Point(11, 333);
        this.addButton.Name = "btnAdd";
        this.addButton.Size = new System.Drawing.Size(24, 24);
        this.addButton.TabIndex = 57;
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.OnAddClick);
        // 
        // btnRename
        // 
        this.renameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.renameButton.Enabled = false;
        this.renameButton.Image = ((System.Drawing.Image)(resources.GetObject("btnRename.Image")));
        this.renameButton.Location = new System.Drawing.Point(71, 333);
        this.renameButton.Name = "btnRename";
        this.renameButton.Size = new System.Drawing.Size(24, 24);
        this.renameButton.TabIndex = 60;
        this.renameButton.UseVisualStyleBackColor = true;
        this.renameButton.Click += new System.EventHandler(this.OnRenameClick);
        // 
        // mnPopUp
        // 
        this.listMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addMenuItem,
            this.deleteMenuItem,
            this.renameMenuItem,
            this.menuSeparator,
            this.showInAtlasMenuItem});
        this.listMenu.Name = "cmListMenu";
        this.listMenu.Size = new System.Drawing.Size(154, 98);
        // 
        // miAdd
        // 
        this.addMenuItem.Name = "miAdd";
        this.addMenuItem.Size = new System.Drawing.Size(153, 22);
        this.addMenuItem.Text = "Добавить";
        this.addMenuItem.Click += new System.EventHandler(this.OnAddClick);
        // 
        // miDelete
        // 
        this.deleteMenuItem.Name = "miDelete";
        this.deleteMenuItem.Size = new System.Drawing.Size(153, 22);
        this.deleteMenuItem.Text = "Удалить";
        this.deleteMenuItem.Click += new System.EventHandler(this.OnDeleteClick);
        // 
        // miRename
        // 
        this.renameMenuItem.Name = "miRename";
        this.renameMenuItem.Size = new System.Drawing.Size(153, 22);
        this.renameMenuItem.Text = "Изменить имя";
        this.renameMenuItem.Click += new System.EventHandler(this.OnRenameClick);
        // 
        // toolStripSeparator1
        // 
        this.menuSeparator.Name = "toolStripSeparator1";
        this.menuSeparator.Size = new System.Drawing.Size(150, 6);
        // 
        // miShowAtlasPoint
        // 
        this.showInAtlasMenuItem.Name = "miShowAtlasPoint";
        this.showInAtlasMenuItem.Size = new System.Drawing.Size(153, 22);
        this.showInAtlasMenuItem.Text = "Atlas of the Sky";
        this.showInAtlasMenuItem.Click += new System.EventHandler(this.OnShowInAtlas);
        // 
        // frmOpenDSS
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(612, 366);
        this.Controls.Add(this.renameButton);
        this.Controls.Add(this.deleteButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.showInAtlasButton);
        this.Controls.Add(this.wholeListCheck);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.filesList);
        this.MinimumSize = new System.Drawing.Size(300, 200);
        this.Name = "frmOpenDSS";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Open directory with a set of photos";
        this.listMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    // Заполнение списка
    private void FillList()
    {
        // BeginUpdate/EndUpdate hold off repainting while rows are cleared and re-added, so a full
        // rebuild draws once.
        filesList.BeginUpdate();

        filesList.Items.Clear();

        foreach (FitsImage image in DssImages.GetImages())
        {
            // Only the file name is shown; the full path stays on the image kept in Tag.
            var item = new ListViewItem(Path.GetFileName(image.FilePath));

            // The size column is read from the file on disk, not from the image object.
            var file = new FileInfo(image.FilePath);

            item.Checked = image.CenterSet;
            item.SubItems.Add(AppContext.FormatFileSize(file.Length));
            item.SubItems.Add(AppContext.FormatRightAscension(image.Center.Alpha));
            item.SubItems.Add(AppContext.FormatDeclination(image.Center.Delta));
            // Sizes are kept in degrees and shown in arcminutes: an image 0.5 x 0.25 degrees gives
            // 30 and 15 before AppContext.FormatSize formats each side.
            item.SubItems.Add(String.Format("{0} х {1}", AppContext.FormatSize(image.WidthDegrees * 60), AppContext.FormatSize(image.HeightDegrees * 60)));

            item.Tag = image;

            filesList.Items.Add(item);
        }

        filesList.EndUpdate();

        // The count comes from the shared image list, e.g. "Whole list (12 files)" when the
        // translated pattern keeps the {0} placeholder.
        wholeListCheck.Text = String.Format(AppContext.Translator.Translate("Whole list ({0} files)"), DssImages.GetImages().Count);
    }

    // Локализация
    private void Localize()
    {
        // Для окна
        AppContext.Translator.Translate(this);

        // Для списка файлов
        fileNameColumn.Text = AppContext.Translator.Translate("Pictures");
        // The designer's column texts are overwritten here with translated ones each time the form
        // is created.
        fileSizeColumn.Text = AppContext.Translator.Translate("Размер");
        raColumn.Text = AppContext.Translator.Translate("RA");
        decColumn.Text = AppContext.Translator.Translate("DEC");
        sizeColumn.Text = AppContext.Translator.Translate("Size");

        // Для меню
        addMenuItem.Text = AppContext.Translator.Translate("&Add photos");
        deleteMenuItem.Text = AppContext.Translator.Translate("&Delete photos");
        renameMenuItem.Text = AppContext.Translator.Translate("&Rename");
        showInAtlasMenuItem.Text = AppContext.Translator.Translate("Show in &Atlas of the Sky...");
    }

    // Выбор элемента в списке
    private void OnItemChecked(object sender, ItemCheckedEventArgs e)
    {
        (e.Item.Tag as FitsImage).CenterSet = e.Item.Checked;

        // Перерисовка карты
        AppContext.MainForm.SkyMap.Invalidate();

        // Обновление состояния кнопок
        UpdateButtons(null, null);

    }

    // Изменение состояния доступности кнопок в зависимости от выбранного элемента
    private void UpdateButtons(object sender, EventArgs e)
    {
        // Можно посмотреть данные о фотоснимке, если он включен
        // в список файлов для поиска
        showInAtlasMenuItem.Enabled = showInAtlasButton.Enabled =
            filesList.SelectedItems.Count > 0 &&
            filesList.SelectedItems[0].Checked;

        // Можно удалить, если выбран элемент списка
        deleteMenuItem.Enabled = deleteButton.Enabled = filesList.SelectedItems.Count > 0;

        // Можно переименовать, если выбран элемент списка
        renameMenuItem.Enabled = renameButton.Enabled = filesList.SelectedItems.Count > 0;
    }

    // Установка состояния элементов списка (активность для поиска)
    private void OnWholeListChanged(object sender, EventArgs e)
    {
        // Setting Checked on each row raises ItemChecked for that row, so each image's CenterSet
        // is updated and the map invalidated through OnItemChecked.
        filesList.BeginUpdate();

        foreach (ListViewItem item in filesList.Items)
        {
            item.Checked = wholeListCheck.Checked;
        }

        filesList.EndUpdate();
    }

    // Перевод курсора карты к центру фотоснимка
    private void OnShowInAtlas(object sender, EventArgs e)
    {
        // There is nothing to locate without a selected row.
        if (filesList.SelectedItems.Count == 0)
        {
            return;
        }

        var image = filesList.SelectedItems[0].Tag as FitsImage;

        // The image centre is turned by the sky model's precession rotation before the main form
        // is asked to show that position.
        AppContext.MainForm.ShowPosition(AstronomyMath.ApplyPrecession(image.Center, SkyModel.GetPrecessionRotation()));
    }

    // Удаление фотоснимка
    private void OnDeleteClick(object sender, EventArgs e)
    {
        // With no selected row the button is disabled and nothing is deleted.
        if (filesList.SelectedItems.Count == 0)
        {
            deleteButton.Enabled = false;
            return;
        }

        // Подтверждение у пользователя на удаление
        if (MessageBox.Show(
            AppContext.Translator.Translate("Are you sure you want to remove the selected item(s) from the list?\r\nThe file will be deleted from the hard disk."),
            Application.ProductName,
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // Only the first selected row is handled; with MultiSelect off there is at most one.
            var image = filesList.SelectedItems[0].Tag as FitsImage;

            // Failures to delete the preview or the image file are ignored, so the image still
            // leaves the list even if a file remains on disk.
            try
            {
                // Изображение
                File.Delete(image.PreviewPath);
            }
            catch
            {
            }

            try
            {
                // Нотация
                File.Delete(image.FilePath);
            }
            catch
            {
            }

            // The image is removed from the shared image list and from the view, so the map no
            // longer draws it.
            DssImages.GetImages().Remove(image);

            filesList.BeginUpdate();
            filesList.SelectedItems[0].Remove();
            filesList.EndUpdate();

            // Refresh redraws the map at once, unlike the Invalidate used when a check box
            // changes.
            AppContext.MainForm.SkyMap.Refresh();
        }
    }

    // Переименование фотоснимка
    private void OnRenameClick(object sender, EventArgs e)
    {
        if (filesList.SelectedItems.Count == 0)
        {
            deleteButton.Enabled = false;
            return;
        }

        // BeginEdit opens the in-place label editor (LabelEdit is on); the rename itself happens
        // in OnAfterLabelEdit.
        ListViewItem item = filesList.SelectedItems[0];

        // Обработка на AfterLabelEdit
        item.BeginEdit();
    }

    // Переименование
    private void OnAfterLabelEdit(object sender, LabelEditEventArgs e)
    {
        // e.Item is the index of the edited row.
        ListViewItem item = filesList.Items[e.Item];

        // Проверка введенного имени
        if (String.IsNullOrEmpty(e.Label) ||
            e.Label.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            // A null label (edit left unchanged), an empty label, or one with characters not
            // allowed in file names is rejected, and the old text is kept.
            e.CancelEdit = true;
            return;
        }

        FitsImage image = item.Tag as FitsImage;

        // Выбранное имя
        string selName = e.Label;

        // The extension check is case-sensitive: "M31" becomes "M31.dss", "M31.dss" stays as is,
        // and "M31.DSS" becomes "M31.DSS.dss".
        if (!selName.EndsWith(".dss"))
        {
            // Присоединяем расширение файла снимка
            selName += ".dss";
        }

        // The new file always goes into the configured DSS images folder, whatever folder the
        // image file was in before.
        try
        {
            // Полный путь
            selName = Path.Combine(AppContext.Settings.DSSImagesPath, selName);

            // Переименование файла
            File.Move(image.FilePath, selName);

            // The image path is updated only after the move succeeds; the row then shows the typed
            // label, e.g. "M31" for a file saved as M31.dss.
            image.FilePath = selName;
        }
        catch (Exception ex)
        {
            MessageBox.Show(
                String.Format(AppContext.Translator.Translate("Ошибка при переименовании фотоснимка: {0}"), ex.Message),
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            // Cancelling restores the row's old text, so the list keeps matching the unchanged
            // file.
            e.CancelEdit = true;
        }
    }

    // Действие при нажатии на кнопку закрытия окна
    private void OnCloseClick(object sender, EventArgs e)
    {
        Close();
    }

    // Обновление состава списка файлов
    private void OnAddClick(object sender, EventArgs e)
    {
        // Открытие папки с фотоснимками
        AppContext.MainForm.ChooseImagesFolder(sender, e);

        // The list is rebuilt from the shared image list after the folder choice, whatever the
        // user chose.
        FillList();
    }
    #endregion Methods 
}
