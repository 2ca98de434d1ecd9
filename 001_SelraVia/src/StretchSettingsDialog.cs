/*
 * Small modal dialog that edits an Interval as an amount plus a unit. SetInterval copies an
 * Interval into the number box and the unit list, and GetInterval builds a new one from them,
 * casting the selected list index straight to TimeUnit, so the four items added in the constructor
 * must stay in the enum's order. OK closes the dialog with DialogResult.OK, and Cancel does the
 * same through its DialogResult property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class StretchSettingsDialog : Form
{
  /// <summary>
  /// Holds the four units added in the constructor; the selected index is the TimeUnit value.
  /// </summary>
  private System.Windows.Forms.ComboBox unit;
  private System.Windows.Forms.NumericUpDown value;

  /// <summary>
  /// Without an argument the dialog starts at 1 hour.
  /// </summary>
  public StretchSettingsDialog() : this(null)
  {
  }

  public StretchSettingsDialog(Interval c)
  {
    initializeComponent();
    // The four items must be added before SetInterval, which selects one by index.
    unit.Items.Add(AppContext.Translator.Translate("AxisDegree"));
    unit.Items.Add(AppContext.Translator.Translate("AxisArcMin"));
    unit.Items.Add(AppContext.Translator.Translate("AxisArcSec"));
    unit.Items.Add(AppContext.Translator.Translate(StringResources.Lookup(-53491345)));
    SetInterval(c==null?new Interval(1.0,TimeUnit.Hours):c);
    AppContext.Translator.Translate(this);
  }

  public Interval GetInterval()
  {
    // The index is cast as it stands, so index 1 gives (TimeUnit)1; the drop-down list style lets
    // the user change the selection but not clear it.
    return new Interval((double)value.Value,(TimeUnit)unit.SelectedIndex);
  }

  public void SetInterval(Interval c)
  {
    // An enum value outside 0 to 3 throws ArgumentOutOfRangeException, because the list holds four
    // items.
    unit.SelectedIndex=(int)c.GetUnit();
    // The amount must lie within 0 to 1000, the box's range, or NumericUpDown throws
    // ArgumentOutOfRangeException.
    value.Value=(decimal)c.GetAmount();
  }

  private void onOk(object sender, EventArgs e)
  {
    // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
    DialogResult=DialogResult.OK;
  }

  //--------------------------------------------------------------------

  #region Windows Forms Designer generated code

  private System.ComponentModel.IContainer components;

  protected override void Dispose(bool disposing)
  {
    if (disposing && components!=null)
      components.Dispose();
    base.Dispose(disposing);
  }

  private System.Windows.Forms.Button cancel;
  private System.Windows.Forms.Button ok;

  private void initializeComponent()
  {
    this.unit = new System.Windows.Forms.ComboBox();
    this.value = new System.Windows.Forms.NumericUpDown();
    this.cancel = new System.Windows.Forms.Button();
    this.ok = new System.Windows.Forms.Button();
    ((System.ComponentModel.ISupportInitialize)this.value).BeginInit();
    this.SuspendLayout();
    // 
    // unit
    // 
    this.unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.unit.FormattingEnabled = true;
    this.unit.Location = new System.Drawing.Point(113, 11);
    this.unit.Name = "unit";
    this.unit.Size = new System.Drawing.Size(94, 21);
    this.unit.TabIndex = 35;
    // 
    // value
    // 
    this.value.Location = new System.Drawing.Point(13, 11);
    // Maximum 1000, together with the default Minimum of 0, sets the range that SetInterval's
    // amount must fit.
    this.value.Maximum = new decimal(new int[4] {1000, 0, 0, 0});
    this.value.Name = "value";
    this.value.Size = new System.Drawing.Size(94, 20);
    this.value.TabIndex = 0;
    this.value.Value = new decimal(new int[4] {1, 0, 0, 0});
    // 
    // cancel
    // 
    this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    // Cancel needs no handler: its DialogResult closes the modal form with Cancel.
    this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.cancel.Location = new System.Drawing.Point(36, 55);
    this.cancel.Name = "cancel";
    this.cancel.Size = new System.Drawing.Size(71, 23);
    this.cancel.TabIndex = 34;
    this.cancel.Text = "Icancel";
    this.cancel.UseVisualStyleBackColor = true;
    // 
    // ok
    // 
    this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    this.ok.Location = new System.Drawing.Point(113, 55);
    this.ok.Name = "ok";
    this.ok.Size = new System.Drawing.Size(71, 23);
    this.ok.TabIndex = 33;
    this.ok.Text = "Iok";
    this.ok.UseVisualStyleBackColor = true;
    this.ok.Click += new System.EventHandler(this.onOk);
    // 
    // SliderConfigurationForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(219, 90);
    // No title bar buttons are shown, so OK and Cancel are the visible ways to close the dialog.
    this.ControlBox = false;
    this.Controls.Add(this.unit);
    this.Controls.Add(this.cancel);
    this.Controls.Add(this.ok);
    this.Controls.Add(this.value);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "SliderConfigurationForm";
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "SliderConfigurationForm";
    ((System.ComponentModel.ISupportInitialize)this.value).EndInit();
    this.ResumeLayout(false);
  }
  #endregion
}
