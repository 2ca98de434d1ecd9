partial class ObjectSearchForm {
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
        this.maxResultsUpDown = new System.Windows.Forms.NumericUpDown();
        this.maxResultsLabel = new System.Windows.Forms.Label();
        this.resultsPanel = new System.Windows.Forms.Panel();
        this.resultsListView = new System.Windows.Forms.ListView();
        this.resultsColumn = new System.Windows.Forms.ColumnHeader();
        this.refineLabel = new System.Windows.Forms.Label();
        this.typesListBox = new System.Windows.Forms.CheckedListBox();
        this.refinePanel = new System.Windows.Forms.Panel();
        this.cancelButton = new System.Windows.Forms.Button();
        this.gotoButton = new System.Windows.Forms.Button();
        this.searchLabel = new System.Windows.Forms.Label();
        this.searchTextBox = new System.Windows.Forms.TextBox();
        this.refineButton = new CollapseButton();
        ((System.ComponentModel.ISupportInitialize)(this.maxResultsUpDown)).BeginInit();
        this.resultsPanel.SuspendLayout();
        this.refinePanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // maxResultsUpDown
        // 
        this.maxResultsUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.maxResultsUpDown.Increment = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.maxResultsUpDown.Location = new System.Drawing.Point(327, 5);
        this.maxResultsUpDown.Maximum = new decimal(new int[] {
        50,
        0,
        0,
        0});
        this.maxResultsUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.maxResultsUpDown.Name = "maxResultsUpDown";
        this.maxResultsUpDown.Size = new System.Drawing.Size(47, 20);
        this.maxResultsUpDown.TabIndex = 11;
        this.maxResultsUpDown.Value = new decimal(new int[] {
        50,
        0,
        0,
        0});
        // 
        // maxResultsLabel
        // 
        this.maxResultsLabel.AutoSize = true;
        this.maxResultsLabel.Location = new System.Drawing.Point(5, 7);
        this.maxResultsLabel.Name = "maxResultsLabel";
        this.maxResultsLabel.Size = new System.Drawing.Size(112, 13);
        this.maxResultsLabel.TabIndex = 10;
        this.maxResultsLabel.Text = "Maximum results to show";
        // 
        // resultsPanel
        // 
        this.resultsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.resultsPanel.Controls.Add(this.maxResultsUpDown);
        this.resultsPanel.Controls.Add(this.maxResultsLabel);
        this.resultsPanel.Controls.Add(this.resultsListView);
        this.resultsPanel.Location = new System.Drawing.Point(7, 33);
        this.resultsPanel.Name = "resultsPanel";
        this.resultsPanel.Size = new System.Drawing.Size(385, 332);
        this.resultsPanel.TabIndex = 52;
        // 
        // resultsListView
        // 
        this.resultsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.resultsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.resultsColumn});
        this.resultsListView.FullRowSelect = true;
        this.resultsListView.GridLines = true;
        this.resultsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.resultsListView.HideSelection = false;
        this.resultsListView.Location = new System.Drawing.Point(6, 31);
        this.resultsListView.MultiSelect = false;
        this.resultsListView.Name = "resultsListView";
        this.resultsListView.ShowItemToolTips = true;
        this.resultsListView.Size = new System.Drawing.Size(368, 295);
        this.resultsListView.TabIndex = 9;
        this.resultsListView.UseCompatibleStateImageBehavior = false;
        this.resultsListView.View = System.Windows.Forms.View.Details;
        this.resultsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ResultsListView_MouseDoubleClick);
        this.resultsListView.SelectedIndexChanged += new System.EventHandler(this.ResultsListView_SelectedIndexChanged);
        // 
        // resultsColumn
        // 
        this.resultsColumn.Text = "No result";
        this.resultsColumn.Width = 363;
        // 
        // refineLabel
        // 
        this.refineLabel.AutoSize = true;
        this.refineLabel.Location = new System.Drawing.Point(30, 4);
        this.refineLabel.Name = "refineLabel";
        this.refineLabel.Size = new System.Drawing.Size(89, 13);
        this.refineLabel.TabIndex = 40;
        this.refineLabel.Text = "Refine the search";
        this.refineLabel.Click += new System.EventHandler(this.OnRefineClick);
        // 
        // typesListBox
        // 
        this.typesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.typesListBox.CheckOnClick = true;
        this.typesListBox.FormattingEnabled = true;
        this.typesListBox.Location = new System.Drawing.Point(6, 24);
        this.typesListBox.Name = "typesListBox";
        this.typesListBox.Size = new System.Drawing.Size(368, 4);
        this.typesListBox.TabIndex = 39;
        // 
        // refinePanel
        // 
        this.refinePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.refinePanel.Controls.Add(this.refineButton);
        this.refinePanel.Controls.Add(this.typesListBox);
        this.refinePanel.Controls.Add(this.refineLabel);
        this.refinePanel.Location = new System.Drawing.Point(7, 6);
        this.refinePanel.Name = "refinePanel";
        this.refinePanel.Size = new System.Drawing.Size(385, 24);
        this.refinePanel.TabIndex = 51;
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(310, 419);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(71, 23);
        this.cancelButton.TabIndex = 50;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        // 
        // gotoButton
        // 
        this.gotoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.gotoButton.Enabled = false;
        this.gotoButton.Location = new System.Drawing.Point(233, 419);
        this.gotoButton.Name = "gotoButton";
        this.gotoButton.Size = new System.Drawing.Size(71, 23);
        this.gotoButton.TabIndex = 49;
        this.gotoButton.Text = "Go tart";
        this.gotoButton.UseVisualStyleBackColor = true;
        this.gotoButton.Click += new System.EventHandler(this.GotoButton_Click);
        // 
        // searchLabel
        // 
        this.searchLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.searchLabel.AutoSize = true;
        this.searchLabel.Location = new System.Drawing.Point(10, 368);
        this.searchLabel.Name = "searchLabel";
        this.searchLabel.Size = new System.Drawing.Size(82, 13);
        this.searchLabel.TabIndex = 48;
        this.searchLabel.Text = "Object to search";
        // 
        // searchTextBox
        // 
        this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.searchTextBox.Location = new System.Drawing.Point(13, 389);
        this.searchTextBox.Name = "searchTextBox";
        this.searchTextBox.Size = new System.Drawing.Size(368, 20);
        this.searchTextBox.TabIndex = 47;
        this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyDown);
        // 
        // refineButton
        // 
        this.refineButton.SetCollapsedHeight(24);
        this.refineButton.SetTargetPanel(this.refinePanel);
        this.refineButton.SetExpanded(false);
        this.refineButton.SetExpandedHeight(121);
        this.refineButton.Location = new System.Drawing.Point(6, 0);
        this.refineButton.Name = "refineButton";
        this.refineButton.Size = new System.Drawing.Size(21, 21);
        this.refineButton.TabIndex = 41;
        this.refineButton.UseVisualStyleBackColor = true;
        this.refineButton.AddToggled(new System.EventHandler(this.OnRefineToggled));
        // 
        // ObjectSearchForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(394, 451);
        this.Controls.Add(this.resultsPanel);
        this.Controls.Add(this.refinePanel);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.gotoButton);
        this.Controls.Add(this.searchLabel);
        this.Controls.Add(this.searchTextBox);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(300, 350);
        this.Name = "Object search";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Object search";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ObjectSearchForm_FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.maxResultsUpDown)).EndInit();
        this.resultsPanel.ResumeLayout(false);
        this.resultsPanel.PerformLayout();
        this.refinePanel.ResumeLayout(false);
        this.refinePanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

	}

	#endregion

	private System.Windows.Forms.NumericUpDown maxResultsUpDown;
	private System.Windows.Forms.Label maxResultsLabel;
	private System.Windows.Forms.Panel resultsPanel;
	private System.Windows.Forms.ListView resultsListView;
	private System.Windows.Forms.ColumnHeader resultsColumn;
	private System.Windows.Forms.Label refineLabel;
	private System.Windows.Forms.CheckedListBox typesListBox;
	private System.Windows.Forms.Panel refinePanel;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.Button gotoButton;
	private System.Windows.Forms.Label searchLabel;
	private System.Windows.Forms.TextBox searchTextBox;
	private CollapseButton refineButton;
}
