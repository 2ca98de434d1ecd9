/*
 * A button that flips an expanded flag on mouse-up, resizes an assigned panel between two stored
 * heights, and paints a chevron instead of text. SetExpanded is the one path for state changes: it
 * repaints, applies the height, then raises the toggled handlers. With no panel set, only the
 * glyph changes and the event fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

[ToolboxBitmap(typeof(Button))]
public sealed class CollapseButton : Button {
    /// <summary>
    /// Starts true, so the first mouse-up collapses.
    /// </summary>
    bool expanded = true;
    Panel targetPanel;
    int expandedHeight;
    int collapsedHeight;
    EventHandler toggled;

    public CollapseButton() {
    }

    public int GetExpandedHeight() {
        return this.expandedHeight;
    }

    public void SetExpandedHeight(int height) {
        this.expandedHeight = height;
    }

    public int GetCollapsedHeight() {
        return this.collapsedHeight;
    }

    public void SetCollapsedHeight(int height) {
        this.collapsedHeight = height;
    }

    public Panel GetTargetPanel() {
        return this.targetPanel;
    }

    public void SetTargetPanel(Panel panel) {
        this.targetPanel = panel;
    }

    /// <summary>
    /// Reads as empty, so only the drawn chevron appears on the button.
    /// </summary>
    [Browsable(false)]
    public override string Text {
        get {
            return String.Empty;
        }
    }

    public bool IsExpanded() {
        return this.expanded;
    }

    /// <summary>
    /// Handlers run last, so they see the panel already resized. They fire even when the value is
    /// unchanged.
    /// </summary>
    public void SetExpanded(bool value) {
        this.expanded = value;
        this.Refresh();
        this.UpdatePanelHeight();
        if(this.toggled != null)
            this.toggled(this, new EventArgs());
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddToggled(EventHandler handler) {
        this.toggled += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveToggled(EventHandler handler) {
        this.toggled -= handler;
    }

    /// <summary>
    /// Heights default to 0, so an unset height hides the panel entirely.
    /// </summary>
    void UpdatePanelHeight() {
        if(this.targetPanel == null)
            return;
        if(this.expanded) {
            this.targetPanel.Height = this.expandedHeight;
            return;
        }
        if(!this.expanded) {
            this.targetPanel.Height = this.collapsedHeight;
            return;
        }
    }

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        Graphics graphics = e.Graphics;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        Pen pen = new Pen(SystemColors.ControlText);
        pen.Width = 2F;
        pen.LineJoin = LineJoin.Round;
        pen.StartCap = LineCap.Round;
        pen.EndCap = LineCap.Round;
        // Collapsed state draws a downward chevron. On a 20x20 button the apex is (10,12) and the
        // arms end at (6,8) and (14,8).
        if(!this.expanded) {
            Point point1 = new Point(this.Width / 2, this.Height / 2 + 2);
            graphics.DrawLine(pen, new Point(point1.X - 4, point1.Y - 4), point1);
            graphics.DrawLine(pen, new Point(point1.X + 4, point1.Y - 4), point1);
            pen.Dispose();
            return;
        }
        // Expanded state draws an upward chevron with its apex 2 px above centre.
        Point point = new Point(this.Width / 2, this.Height / 2 - 2);
        graphics.DrawLine(pen, new Point(point.X - 4, point.Y + 4), point);
        graphics.DrawLine(pen, new Point(point.X + 4, point.Y + 4), point);
        pen.Dispose();
    }

    /// <summary>
    /// Reacts to any mouse button, including right-click.
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e) {
        this.SetExpanded(!this.IsExpanded());
        base.OnMouseUp(e);
    }

    /// <summary>
    /// Left empty, so the Click event is never raised; toggling happens in OnMouseUp instead.
    /// </summary>
    protected override void OnClick(EventArgs e) {
    }

}
