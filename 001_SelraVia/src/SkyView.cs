using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The sky chart on the main window: it owns the renderer, sizes and paints it, and turns the
/// mouse into zoom, turning the view, selection and distance measuring. It is made after
/// SkyModel.Initialize.
/// </summary>
public sealed class SkyView : Control
{
	public readonly SkyChartRenderer Renderer = new SkyChartRenderer();

	private Point dragStart;
	private bool dragged;

	public SkyView()
	{
		this.DoubleBuffered = true;
		this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
		// SelectObject and GoToObject call the handler, so it is set before any selection.
		this.Renderer.AddViewChangedHandler(this.OnViewChanged);
		SkyModel.SubscribeDateChanged((s, e) => this.Invalidate());
		FitsPreviewCache.AddConversionCompleted((s, e) => this.Invalidate());
	}

	/// <summary>Goes to an object and selects it.</summary>
	public void ShowObject(MagnitudePoint point)
	{
		this.Renderer.GoToObject(point, false);
		this.Invalidate();
	}

	private void OnViewChanged(object sender, EventArgs e)
	{
		MagnitudePoint selected = this.Renderer.GetSelectedObject();
		AppContext.MainForm.SetText(selected == null ? string.Empty : string.Join(", ", AppContext.GetObjectNames(selected)));
		this.Invalidate();
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		this.Renderer.SetWidth(this.Width);
		this.Renderer.SetHeight(this.Height);
		this.Renderer.SetScreenCenter(new Point(this.Width / 2, this.Height / 2));
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		this.Renderer.Render(e.Graphics);
	}

	protected override void OnMouseWheel(MouseEventArgs e)
	{
		double fieldOfView = this.Renderer.GetFieldOfView() * (e.Delta > 0 ? 0.8 : 1.25);
		this.Renderer.SetFieldOfView(Math.Min(90.0, fieldOfView));
		this.Invalidate();
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		this.Focus();
		this.dragStart = e.Location;
		this.dragged = false;
		if (e.Button == MouseButtons.Right)
		{
			SkyModel.DistanceStart = this.Renderer.ToCelestialPoint(e.Location);
			SkyModel.DistanceEnd = null;
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			SkyModel.DistanceEnd = this.Renderer.ToCelestialPoint(e.Location);
			this.Invalidate();
		}
		if (e.Button != MouseButtons.Left || e.Location == this.dragStart)
			return;
		// The point that was under the mouse comes to where the mouse is now.
		Point center = this.Renderer.GetScreenCenter();
		PointF newCenter = new PointF(center.X - (e.X - this.dragStart.X), center.Y - (e.Y - this.dragStart.Y));
		this.Renderer.SetCenterPoint(this.Renderer.ToCelestialPoint(newCenter));
		this.dragStart = e.Location;
		this.dragged = true;
		this.Invalidate();
	}

	protected override void OnMouseClick(MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left || this.dragged)
			return;
		MagnitudePoint[] objects = this.Renderer.GetObjectsAt(e.Location);
		MagnitudePoint selected = objects.Length > 0 ? objects[0] : null;
		// More than one object under the click: the user chooses, or none on Cancel.
		if (objects.Length > 1)
			using (ItemListForm form = new ItemListForm(new List<MagnitudePoint>(objects)))
				selected = form.ShowDialog(this) == DialogResult.OK ? form.GetSelectedPoint() : null;
		this.Renderer.SelectObject(selected);
	}

	protected override void OnMouseDoubleClick(MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left && this.Renderer.GetSelectedObject() != null)
			AppContext.MainForm.ShowObjectInfo();
	}
}
