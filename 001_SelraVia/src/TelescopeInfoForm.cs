/*
 * Shows a fixed-size, read-only text with the telescope name and description and the driver's
 * version and description, all taken from AppContext.Telescope. Each translated label sits on its
 * own line, followed by its value and a blank line. The OK button has DialogResult OK, which
 * closes the form when it is shown as a dialog. The Properties button is hidden and has no click
 * handler.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



#endregion


public sealed class TelescopeInfoForm : Form
{
    #region Fields (3) 
    // Требуемая для конструктора переменная
    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button propertiesButton;
    private System.Windows.Forms.TextBox descriptionText;
    #endregion Fields 
    #region Constructors (1) 
    public TelescopeInfoForm()
    {
        InitializeComponent();

        AppContext.Translator.Translate(this);

        // Lines are joined with CR LF, which the multiline TextBox needs to break lines.
        string dreturn = "\r\n";
        descriptionText.Text = "";
        descriptionText.Text += AppContext.Translator.Translate("Telescope: ") + dreturn;
        descriptionText.Text += AppContext.Telescope.TelescopeName + dreturn + dreturn;
        descriptionText.Text += AppContext.Translator.Translate("Description: ") + dreturn;
        descriptionText.Text += AppContext.Telescope.TelescopeDescription + dreturn + dreturn;
        descriptionText.Text += AppContext.Translator.Translate("Driver Version: ") + dreturn;
        descriptionText.Text += AppContext.Telescope.DriverVersion + dreturn + dreturn;
        descriptionText.Text += AppContext.Translator.Translate("Driver Description: ") + dreturn;
        descriptionText.Text += AppContext.Telescope.DriverDescription;
    }
    #endregion Constructors 
    #region Methods (2) 
    // Protected Methods (1) 

    // Очистка всех используемых ресурсов.
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }




    // Private Methods (1) 

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    private void InitializeComponent()
    {
        this.okButton = new System.Windows.Forms.Button();
        this.propertiesButton = new System.Windows.Forms.Button();
        this.descriptionText = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        // 
        // btnOK
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(305, 270);
        this.okButton.Name = "btnOK";
        this.okButton.Size = new System.Drawing.Size(77, 26);
        this.okButton.TabIndex = 4;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // btnProperties
        // 
        this.propertiesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.propertiesButton.Location = new System.Drawing.Point(222, 270);
        this.propertiesButton.Name = "btnProperties";
        this.propertiesButton.Size = new System.Drawing.Size(77, 26);
        this.propertiesButton.TabIndex = 5;
        this.propertiesButton.Text = "Properties...";
        this.propertiesButton.UseVisualStyleBackColor = true;
        this.propertiesButton.Visible = false;
        // 
        // txtDebugDescription
        // 
        this.descriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.descriptionText.Location = new System.Drawing.Point(12, 12);
        this.descriptionText.Multiline = true;
        this.descriptionText.Name = "txtDebugDescription";
        this.descriptionText.ReadOnly = true;
        this.descriptionText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.descriptionText.Size = new System.Drawing.Size(370, 247);
        this.descriptionText.TabIndex = 10;
        // 
        // frmCamDebug
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(394, 305);
        this.Controls.Add(this.descriptionText);
        this.Controls.Add(this.propertiesButton);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(400, 300);
        this.Name = "frmCamDebug";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "ASCOM Telescope Debug";
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion Methods 
}
