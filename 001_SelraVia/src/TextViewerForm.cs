/*
 * Shows the text and title passed to the constructor in a read-only, monospaced box that does not
 * wrap and has both scroll bars. The user can save the text to a .txt file, and Ctrl+A and Ctrl+C
 * act on the whole text. KeyPreview lets the form's KeyDown handler see these keys before the text
 * box does. The Close button has DialogResult OK.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

#endregion

public sealed class TextViewerForm : Form
{
    #region Fields (2) 
    // Требуемая для конструктора переменная

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TextBox outputText;
    private System.Windows.Forms.Button saveButton;
    private System.Windows.Forms.Button closeButton;

    private System.Windows.Forms.SaveFileDialog saveFileDialog;

    #endregion Fields 
    #region Constructors (1) 

    public TextViewerForm(string title, string text)
    {
        InitializeComponent();

        AppContext.Translator.Translate(this);

        outputText.Text = text;
        // Leaves no selection and the caret at the start, so the text does not open highlighted.
        outputText.SelectionLength = 0;
        outputText.SelectionStart = 0;
        outputText.SelectedText = "";

        // Text is set after Translate, so the caller's title is kept as given.
        Text = title;

        OnFormResize(this, new EventArgs());
    }

    #endregion Constructors 
    #region Methods (5) 

    // Private Methods (6) 

    // Действие при изменении размера окна
    private void OnFormResize(object sender, EventArgs e)
    {

    }

    // Сохранение в файл
    private void OnSaveClick(object sender, EventArgs e)
    {
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            // The writer creates the file or overwrites an existing one, and using closes it even
            // if Write throws.
            using (StreamWriter writer = new StreamWriter(saveFileDialog.FileName))
            {
                writer.Write(outputText.Text);
                writer.Flush();
            }
        }
    }

    // Перехват нажатия Ctrl+A и Ctrl+C
    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        // Перехват Ctrl+A
        if (e.Control && e.KeyCode == Keys.A)
        {
            // Selects everything in the box; unlike Ctrl+C, the key is not suppressed here.
            outputText.SelectAll();
        }

        // Перехват Ctrl+C
        if (e.Control && e.KeyCode == Keys.C)
        {
            // Copies the full text regardless of what is selected. KeyPreview lets the form see
            // the keys before the text box does, and the key is kept from it. An empty text
            // cannot be copied.
            if (outputText.TextLength > 0)
                Clipboard.SetText(outputText.Text, TextDataFormat.UnicodeText);
            e.SuppressKeyPress = true;
        }
    }

    // Очистка всех используемых ресурсов.
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    private void InitializeComponent()
    {
        this.outputText = new System.Windows.Forms.TextBox();
        this.saveButton = new System.Windows.Forms.Button();
        this.closeButton = new System.Windows.Forms.Button();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.SuspendLayout();
        // 
        // OutCatalogText
        // 
        this.outputText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.outputText.BackColor = System.Drawing.SystemColors.Window;
        this.outputText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.outputText.Location = new System.Drawing.Point(12, 28);
        this.outputText.Multiline = true;
        this.outputText.Name = "OutCatalogText";
        this.outputText.ReadOnly = true;
        this.outputText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.outputText.Size = new System.Drawing.Size(551, 337);
        this.outputText.TabIndex = 0;
        this.outputText.WordWrap = false;
        // 
        // btnSave
        // 
        this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.saveButton.Location = new System.Drawing.Point(405, 373);
        this.saveButton.Name = "btnSave";
        this.saveButton.Size = new System.Drawing.Size(76, 25);
        this.saveButton.TabIndex = 12;
        this.saveButton.Text = "Save";
        this.saveButton.UseVisualStyleBackColor = true;
        this.saveButton.Click += new System.EventHandler(this.OnSaveClick);
        // 
        // btnClose
        // 
        this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.closeButton.Location = new System.Drawing.Point(487, 373);
        this.closeButton.Name = "btnClose";
        this.closeButton.Size = new System.Drawing.Size(76, 25);
        this.closeButton.TabIndex = 11;
        this.closeButton.Text = "Close";
        this.closeButton.UseVisualStyleBackColor = true;
        // 
        // dlgSaveFile
        // 
        this.saveFileDialog.DefaultExt = "txt";
        this.saveFileDialog.Filter = "Text files|*.txt";
        // 
        // frmOutCatalog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(575, 408);
        this.Controls.Add(this.saveButton);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.outputText);
        this.KeyPreview = true;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(400, 300);
        this.Name = "frmOutCatalog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "frmOutCatalog";
        this.Resize += new System.EventHandler(this.OnFormResize);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion Methods 
}
