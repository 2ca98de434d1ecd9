/*
 * Provides a settings panel whose check boxes and angle editor are data-bound through
 * AppContext.AddBinding to properties of the Options object passed in. The nested controls sit in
 * panelShowSolarEclipses. The panel's Enabled state is bound to the same property as
 * cbShowSolarEclipses. The angle editor is greyed out while its automatic check box is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SelraVia;

public sealed class OptionsPanel : UserControl
{
    private System.ComponentModel.IContainer components;
    private CheckBox cbShowSolarEclipses;
    private Panel panelShowSolarEclipses;
    private CheckBox cbShowOnlyTotalEclipses;
    private NumericUpDown numEarthShadowAngle;
    private Label lblEarthShadowAngle;
    private CheckBox chkEarthShadowAngleAuto;
    private GroupBox groupEarthShadow;
    private Label lblEarthShadowAngleAuto;
    private CheckBox cbShowPenumbraZones;
    private CheckBox cbShowEarthShadow;
    private CheckBox cbShowCentralLine;

    public OptionsPanel(Options options)
    {
        InitializeComponent();

        Text = StringResources.Lookup(-53511641);

        AppContext.AddBinding(cbShowSolarEclipses, "Checked", options, StringResources.Lookup(-53511641));
        // Same key as the check box above, so clearing that box disables every control inside the
        // panel.
        AppContext.AddBinding(panelShowSolarEclipses, "Enabled", options, StringResources.Lookup(-53511641));
        AppContext.AddBinding(cbShowOnlyTotalEclipses, "Checked", options, StringResources.Lookup(-53511627));
        AppContext.AddBinding(cbShowPenumbraZones, "Checked", options, StringResources.Lookup(-53511674));
        AppContext.AddBinding(cbShowCentralLine, "Checked", options, StringResources.Lookup(-53511649));
        AppContext.AddBinding(cbShowEarthShadow, "Checked", options, StringResources.Lookup(-53511447));
        // Bound to the key that cbShowCentralLine's Checked uses, so this box is usable only while
        // that one is checked.
        AppContext.AddBinding(cbShowEarthShadow, "Enabled", options, StringResources.Lookup(-53511649));
        AppContext.AddBinding(chkEarthShadowAngleAuto, "Checked", options, StringResources.Lookup(-53511482));
        AppContext.AddBinding(numEarthShadowAngle, "Value", options, StringResources.Lookup(-53511457));
    }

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
        cbShowSolarEclipses = new CheckBox();
        panelShowSolarEclipses = new Panel();
        cbShowEarthShadow = new CheckBox();
        cbShowCentralLine = new CheckBox();
        cbShowPenumbraZones = new CheckBox();
        groupEarthShadow = new GroupBox();
        lblEarthShadowAngleAuto = new Label();
        chkEarthShadowAngleAuto = new CheckBox();
        numEarthShadowAngle = new NumericUpDown();
        lblEarthShadowAngle = new Label();
        cbShowOnlyTotalEclipses = new CheckBox();
        panelShowSolarEclipses.SuspendLayout();
        groupEarthShadow.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numEarthShadowAngle).BeginInit();
        SuspendLayout();
        // 
        // cbShowSolarEclipses
        // 
        cbShowSolarEclipses.AutoSize = true;
        cbShowSolarEclipses.Location = new Point(10, 10);
        cbShowSolarEclipses.Name = StringResources.Lookup(-53515702);
        cbShowSolarEclipses.Size = new Size(97, 17);
        cbShowSolarEclipses.TabIndex = 0;
        cbShowSolarEclipses.Text = StringResources.Lookup(-53515739);
        cbShowSolarEclipses.UseVisualStyleBackColor = true;
        // 
        // panelShowSolarEclipses
        // 
        panelShowSolarEclipses.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        panelShowSolarEclipses.Controls.Add(cbShowEarthShadow);
        panelShowSolarEclipses.Controls.Add(cbShowCentralLine);
        panelShowSolarEclipses.Controls.Add(cbShowPenumbraZones);
        panelShowSolarEclipses.Controls.Add(groupEarthShadow);
        panelShowSolarEclipses.Controls.Add(cbShowOnlyTotalEclipses);
        panelShowSolarEclipses.Location = new Point(0, 27);
        panelShowSolarEclipses.Name = StringResources.Lookup(-53515725);
        panelShowSolarEclipses.Size = new Size(300, 185);
        panelShowSolarEclipses.TabIndex = 1;
        // 
        // cbShowEarthShadow
        // 
        cbShowEarthShadow.AutoSize = true;
        cbShowEarthShadow.Location = new Point(10, 75);
        cbShowEarthShadow.Name = StringResources.Lookup(-53515774);
        cbShowEarthShadow.Size = new Size(133, 17);
        cbShowEarthShadow.TabIndex = 5;
        cbShowEarthShadow.Text = StringResources.Lookup(-53515548);
        cbShowEarthShadow.UseVisualStyleBackColor = true;
        // 
        // cbShowCentralLine
        // 
        cbShowCentralLine.AutoSize = true;
        cbShowCentralLine.Location = new Point(10, 52);
        cbShowCentralLine.Name = StringResources.Lookup(-53515580);
        cbShowCentralLine.Size = new Size(68, 17);
        cbShowCentralLine.TabIndex = 4;
        cbShowCentralLine.Text = StringResources.Lookup(-53512978);
        cbShowCentralLine.UseVisualStyleBackColor = true;
        // 
        // cbShowPenumbraZones
        // 
        cbShowPenumbraZones.AutoSize = true;
        cbShowPenumbraZones.Location = new Point(10, 29);
        cbShowPenumbraZones.Name = StringResources.Lookup(-53515568);
        cbShowPenumbraZones.Size = new Size(177, 17);
        cbShowPenumbraZones.TabIndex = 3;
        cbShowPenumbraZones.Text = StringResources.Lookup(-53515604);
        cbShowPenumbraZones.UseVisualStyleBackColor = true;
        // 
        // groupEarthShadow
        // 
        groupEarthShadow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupEarthShadow.Controls.Add(lblEarthShadowAngleAuto);
        groupEarthShadow.Controls.Add(chkEarthShadowAngleAuto);
        groupEarthShadow.Controls.Add(numEarthShadowAngle);
        groupEarthShadow.Controls.Add(lblEarthShadowAngle);
        groupEarthShadow.Location = new Point(10, 98);
        groupEarthShadow.Name = StringResources.Lookup(-53515627);
        groupEarthShadow.Size = new Size(280, 81);
        groupEarthShadow.TabIndex = 2;
        groupEarthShadow.TabStop = false;
        groupEarthShadow.Text = StringResources.Lookup(-53516957);
        // 
        // lblEarthShadowAngleAuto
        // 
        lblEarthShadowAngleAuto.AutoSize = true;
        lblEarthShadowAngleAuto.Location = new Point(13, 50);
        lblEarthShadowAngleAuto.Name = StringResources.Lookup(-53516986);
        lblEarthShadowAngleAuto.Size = new Size(118, 13);
        lblEarthShadowAngleAuto.TabIndex = 3;
        lblEarthShadowAngleAuto.Text = StringResources.Lookup(-53516968);
        // 
        // chkEarthShadowAngleAuto
        // 
        chkEarthShadowAngleAuto.AutoSize = true;
        chkEarthShadowAngleAuto.Location = new Point(215, 50);
        chkEarthShadowAngleAuto.Name = StringResources.Lookup(-53516999);
        chkEarthShadowAngleAuto.Size = new Size(15, 14);
        chkEarthShadowAngleAuto.TabIndex = 1;
        chkEarthShadowAngleAuto.UseVisualStyleBackColor = true;
        chkEarthShadowAngleAuto.CheckedChanged += new EventHandler(Chk_CheckedChanged);
        // 
        // numEarthShadowAngle
        // 
        numEarthShadowAngle.Location = new Point(215, 23);
        numEarthShadowAngle.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
        numEarthShadowAngle.Name = StringResources.Lookup(-53517037);
        numEarthShadowAngle.Size = new Size(53, 20);
        numEarthShadowAngle.TabIndex = 2;
        // 
        // lblEarthShadowAngle
        // 
        lblEarthShadowAngle.AutoSize = true;
        lblEarthShadowAngle.Location = new Point(13, 25);
        lblEarthShadowAngle.Name = StringResources.Lookup(-53516823);
        lblEarthShadowAngle.Size = new Size(193, 13);
        lblEarthShadowAngle.TabIndex = 2;
        lblEarthShadowAngle.Text = StringResources.Lookup(-53516857);
        // 
        // cbShowOnlyTotalEclipses
        // 
        cbShowOnlyTotalEclipses.AutoSize = true;
        cbShowOnlyTotalEclipses.Location = new Point(10, 6);
        cbShowOnlyTotalEclipses.Name = StringResources.Lookup(-53519707);
        cbShowOnlyTotalEclipses.Size = new Size(127, 17);
        cbShowOnlyTotalEclipses.TabIndex = 0;
        cbShowOnlyTotalEclipses.Text = StringResources.Lookup(-53516876);
        cbShowOnlyTotalEclipses.UseVisualStyleBackColor = true;
        // 
        // OptionsPanel
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panelShowSolarEclipses);
        Controls.Add(cbShowSolarEclipses);
        Name = StringResources.Lookup(-53516917);
        Size = new Size(300, 300);
        panelShowSolarEclipses.ResumeLayout(false);
        panelShowSolarEclipses.PerformLayout();
        groupEarthShadow.ResumeLayout(false);
        groupEarthShadow.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numEarthShadowAngle).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private void Chk_CheckedChanged(object sender, EventArgs e)
    {
        // numEarthShadowAngle, limited by the designer to whole values from 0 to 359, is editable
        // only while automatic mode is off.
        numEarthShadowAngle.Enabled = !chkEarthShadowAngleAuto.Checked;
    }
}
