/// <summary>
/// A settings panel with three check boxes, a read-only path box with a browse button, and two
/// panels. The constructor binds each of them to a property of the options object. The path panel
/// is bound to the same option as the path check box, and the details panel to the same option as
/// the main check box, so each panel follows its box. The path box is read-only, so the user
/// changes it only through the browse dialog.
/// </summary>
public sealed class ImageSettingsControl : System.Windows.Forms.UserControl
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.CheckBox mainCheckBox;

    private System.Windows.Forms.CheckBox pathCheckBox;

    private System.Windows.Forms.Panel pathPanel;

    private System.Windows.Forms.TextBox pathTextBox;

    private System.Windows.Forms.Button browseButton;

    private System.Windows.Forms.Label pathLabel;

    private System.Windows.Forms.Panel detailsPanel;

    private System.Windows.Forms.CheckBox extraCheckBox;

    public ImageSettingsControl(SelraVia.Options options)
    {
        this.InitializeComponent();

        this.Text = StringResources.Lookup(-53528156);

        AppContext.AddBinding(this.mainCheckBox, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53512639));
        AppContext.AddBinding(this.pathCheckBox, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53512620));
        AppContext.AddBinding(this.pathTextBox, StringResources.Lookup(-53521107), options, StringResources.Lookup(-53512671));
        AppContext.AddBinding(this.pathPanel, StringResources.Lookup(-53518533), options, StringResources.Lookup(-53512620));
        AppContext.AddBinding(this.detailsPanel, StringResources.Lookup(-53518533), options, StringResources.Lookup(-53512639));
        AppContext.AddBinding(this.extraCheckBox, StringResources.Lookup(-53518498), options, StringResources.Lookup(-53512642));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.mainCheckBox = new System.Windows.Forms.CheckBox();
        this.pathCheckBox = new System.Windows.Forms.CheckBox();
        this.pathPanel = new System.Windows.Forms.Panel();
        this.pathLabel = new System.Windows.Forms.Label();
        this.browseButton = new System.Windows.Forms.Button();
        this.pathTextBox = new System.Windows.Forms.TextBox();
        this.detailsPanel = new System.Windows.Forms.Panel();
        this.extraCheckBox = new System.Windows.Forms.CheckBox();
        this.pathPanel.SuspendLayout();
        this.detailsPanel.SuspendLayout();
        this.SuspendLayout();
        this.mainCheckBox.AutoSize = true;
        this.mainCheckBox.Location = new System.Drawing.Point(10, 9);
        this.mainCheckBox.Name = StringResources.Lookup(-53491927);
        this.mainCheckBox.Size = new System.Drawing.Size(62, 17);
        this.mainCheckBox.TabIndex = 2;
        this.mainCheckBox.Text = StringResources.Lookup(-53528156);
        this.mainCheckBox.UseVisualStyleBackColor = true;
        this.pathCheckBox.AutoSize = true;
        this.pathCheckBox.Location = new System.Drawing.Point(10, 3);
        this.pathCheckBox.Name = StringResources.Lookup(-53491912);
        this.pathCheckBox.Size = new System.Drawing.Size(107, 17);
        this.pathCheckBox.TabIndex = 3;
        this.pathCheckBox.Text = StringResources.Lookup(-53491946);
        this.pathCheckBox.UseVisualStyleBackColor = true;
        
        this.pathPanel.Anchor
            = System.Windows.Forms.AnchorStyles.Top
              | System.Windows.Forms.AnchorStyles.Left
              | System.Windows.Forms.AnchorStyles.Right;
        this.pathPanel.Controls.Add(this.pathLabel);
        this.pathPanel.Controls.Add(this.browseButton);
        this.pathPanel.Controls.Add(this.pathTextBox);
                          this.pathPanel.Location = new System.Drawing.Point(3,
                                                                     22);
                      this.pathPanel.Name = StringResources.Lookup(-53491730);
                          this.pathPanel.Size = new System.Drawing.Size(294,
                                                                  48);
        this.pathPanel.TabIndex = 4;
        
        this.pathLabel.AutoSize = true;
        this.pathLabel.Location = new System.Drawing.Point(4, 7);
                          this.pathLabel.Name = StringResources.Lookup(-53491772);
                          this.pathLabel.Size = new System.Drawing.Size(89,
                                                                  13);
        this.pathLabel.TabIndex = 5;
        this.pathLabel.Text = StringResources.Lookup(-53491758);
        
        this.browseButton.Anchor
            = System.Windows.Forms.AnchorStyles.Top
              | System.Windows.Forms.AnchorStyles.Right;
        this.browseButton.Image = LocalizedResources.LoadBitmapResource24();
        this.browseButton.Location = new System.Drawing.Point(267,
                                                  20);
                        this.browseButton.Name = StringResources.Lookup(-53491788);
                            this.browseButton.Size = new System.Drawing.Size(24,
                                                            24);
                        this.browseButton.TabIndex = 6;
                        this.browseButton.UseVisualStyleBackColor = true;
                  this.browseButton.Click += this.OnBrowseClick;
        
        this.pathTextBox.Anchor
            = System.Windows.Forms.AnchorStyles.Top
              | System.Windows.Forms.AnchorStyles.Left
              | System.Windows.Forms.AnchorStyles.Right;
        this.pathTextBox.BackColor = System.Drawing.SystemColors.Window;
                    this.pathTextBox.Location = new System.Drawing.Point(7,
                                                              23);
                    this.pathTextBox.Name = StringResources.Lookup(-53491832);
                        this.pathTextBox.ReadOnly = true;
                        this.pathTextBox.Size = new System.Drawing.Size(256,
                                                              20);
        this.pathTextBox.TabIndex = 5;
        
        this.detailsPanel.Anchor
            = System.Windows.Forms.AnchorStyles.Top
              | System.Windows.Forms.AnchorStyles.Left
              | System.Windows.Forms.AnchorStyles.Right;
        this.detailsPanel.Controls.Add(this.pathPanel);
        this.detailsPanel.Controls.Add(this.pathCheckBox);
                            this.detailsPanel.Location = new System.Drawing.Point(0,
                                                                         30);
                      this.detailsPanel.Name = StringResources.Lookup(-53492126);
                        this.detailsPanel.Size = new System.Drawing.Size(300,
                                                                72);
        this.detailsPanel.TabIndex = 5;
        this.extraCheckBox.AutoSize = true;
        this.extraCheckBox.Location = new System.Drawing.Point(10,
                                                      108);
                        this.extraCheckBox.Name = StringResources.Lookup(-53492099);
                            this.extraCheckBox.Size = new System.Drawing.Size(99,
                                                              17);
        this.extraCheckBox.TabIndex = 6;
        this.extraCheckBox.Text = StringResources.Lookup(-53492151);
        this.extraCheckBox.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions
            = new System.Drawing.SizeF(6f,
                         13f);
                this.AutoScaleMode
            = System.Windows.Forms.AutoScaleMode.Font;
                        this.Controls.Add(this.extraCheckBox);
        this.Controls.Add(this.detailsPanel);
        this.Controls.Add(this.mainCheckBox);
        this.Name = StringResources.Lookup(-53492185);
                            this.Size
            = new System.Drawing.Size(300, 300);
        this.pathPanel.ResumeLayout(
                                                 false);
        this.pathPanel.PerformLayout();
        this.detailsPanel.ResumeLayout(
                                                 false);
        this.detailsPanel.PerformLayout();
        this.ResumeLayout(
                                                 false);
        this.PerformLayout();

    }

    /// <summary>
    /// Only OK writes the chosen file name into the bound text box; cancelling keeps the previous
    /// path.
    /// </summary>
    private void OnBrowseClick(object sender,
      System.EventArgs e)
    {
        using (System.Windows.Forms.OpenFileDialog openFileDialog
            = new System.Windows.Forms.OpenFileDialog())
        {
            openFileDialog.Filter  = StringResources.Lookup(-53520284);
            if(openFileDialog.ShowDialog()== System.Windows.Forms.DialogResult.OK)
                this.pathTextBox.Text = openFileDialog.FileName;
        }
    }
}
