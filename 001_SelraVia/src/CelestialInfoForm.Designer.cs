using System.Globalization;
using System.Net;
using System.Windows.Forms;

public sealed partial class CelestialInfoForm
{
    private void InitializeComponent()
    {
        this.panel1 = new System.Windows.Forms.Panel();
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.webBrowser1 = new System.Windows.Forms.WebBrowser();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.button1);
        this.panel1.Controls.Add(this.button2);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel1.Location = new System.Drawing.Point(0, 461);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(384, 40);
        this.panel1.TabIndex = 1;
        // 
        // button1
        // 
        this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button1.Location = new System.Drawing.Point(224, 9);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(71, 23);
        this.button1.TabIndex = 0;
        this.button1.Text = "Print";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // button2
        // 
        this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button2.Location = new System.Drawing.Point(301, 9);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(71, 23);
        this.button2.TabIndex = 1;
        this.button2.Text = "Close";
        this.button2.UseVisualStyleBackColor = true;
        // 
        // webBrowser1
        // 
        this.webBrowser1.AllowWebBrowserDrop = false;
        this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
        this.webBrowser1.Location = new System.Drawing.Point(0, 0);
        this.webBrowser1.Name = "webBrowser1";
        this.webBrowser1.Size = new System.Drawing.Size(384, 461);
        this.webBrowser1.TabIndex = 0;
        this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
        // 
        // CelestialInfoForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.button2;
        this.ClientSize = new System.Drawing.Size(384, 501);
        this.Controls.Add(this.webBrowser1);
        this.Controls.Add(this.panel1);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(300, 300);
        this.Name = "CelestialInfoForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Object information";
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Starts the page: the object's first name as the heading, its other names under it, then
    /// the caption (the kind of object, may be empty), and opens the table the rows go into.
    /// </summary>
    private void AddHeader(MagnitudePoint point, string caption)
    {
        string[] names = AppContext.GetObjectNames(point);
        _html += "<h1>" + WebUtility.HtmlEncode(names[0]) + "</h1>";
        if (names.Length > 1)
            _html += "<p>" + WebUtility.HtmlEncode(string.Join(", ", names, 1, names.Length - 1)) + "</p>";
        if (caption.Length > 0)
            _html += "<h2>" + WebUtility.HtmlEncode(caption) + "</h2>";
        _html += "<table>";
    }

    /// <summary>
    /// A section row: a caption across both columns.
    /// </summary>
    private void SetFlipper(string caption)
    {
        _html += "<tr><th colspan=\"2\">" + WebUtility.HtmlEncode(caption) + "</th></tr>";
    }

    private void SetFlipper(string caption, string value)
    {
        _html += "<tr><td>" + WebUtility.HtmlEncode(caption) + "</td><td>" + WebUtility.HtmlEncode(value) + "</td></tr>";
    }

    /// <summary>
    /// A row whose value is a link to the moment julianDay (UT): following it sets the sky to it.
    /// </summary>
    private void SetFlipper(string caption, string value, double julianDay)
    {
        _html += "<tr><td>" + WebUtility.HtmlEncode(caption) + "</td><td><a href=\"#jd"
            + julianDay.ToString("R", CultureInfo.InvariantCulture) + "\">" + WebUtility.HtmlEncode(value) + "</a></td></tr>";
    }

    private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
        string fragment = e.Url.Fragment;
        if (fragment.StartsWith("#jd"))
        {
            e.Cancel = true;
            SkyModel.SetJulianDay(double.Parse(fragment.Substring(3), CultureInfo.InvariantCulture));
        }
    }

    private void button1_Click(object sender, System.EventArgs e)
    {
        // Mono's WebBrowser has no printing.
        try
        {
            webBrowser1.ShowPrintDialog();
        }
        catch (System.NotImplementedException ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
