/*
 * A filled rounded button drawn in BackColor, with centered text in ForeColor. The mouse overrides
 * keep enterFlag and clickFlag and call Invalidate. OnPaint lightens the fill on hover, lightens
 * both fill and text when disabled, and bolds the text while pressed. PerformClick raises Click
 * from code, but only when the control is enabled and selectable.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyteRa
{
	public class NSolidButton : Control
	{
		/// <summary>
		/// Set between MouseEnter and MouseLeave. It lightens the fill.
		/// </summary>
		private bool enterFlag;

		/// <summary>
		/// Set between MouseDown and MouseUp. It switches the text to a bold copy of Font.
		/// </summary>
		private bool clickFlag;

		public NSolidButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			DoubleBuffered = true;
			Font = new Font("Segoe UI", 9f);
			Size = new Size(120, 35);
			Cursor = Cursors.Hand;
			BackColor = Color.Black;
			ForeColor = Color.White;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			enterFlag = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			enterFlag = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			clickFlag = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			clickFlag = false;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			graphics.Clear(Parent.BackColor);
			Color fillColor = BackColor;
			Color textColor = ForeColor;
			if (!Enabled)
			{
				// Disabled colors are lightened strongly, by a factor of 0.7, which washes out
				// both the fill and the text.
				fillColor = ControlPaint.Light(BackColor, 0.7f);
				textColor = ControlPaint.Light(ForeColor, 0.7f);
			}
			// The hover check runs after the disabled check. Hovering a disabled button therefore
			// swaps its washed-out fill for the lighter hover fill of BackColor, while the text
			// stays washed out.
			if (enterFlag)
			{
				fillColor = ControlPaint.Light(BackColor, 0.2f);
			}
			// The border pen uses the fill color, so the 2-pixel stroke widens the filled shape
			// rather than drawing a separate outline. The bold font made here is disposed after
			// each paint.
			using (StringFormat stringFormat = new StringFormat
			{
				LineAlignment = StringAlignment.Center,
				Alignment = StringAlignment.Center
			})
			using (GraphicsPath path = RoundedRectangle(new Rectangle(1, 1, Width - 2, Height - 2), 12f))
			using (SolidBrush fillBrush = new SolidBrush(fillColor))
			using (Pen pen = new Pen(fillColor, 2f))
			using (Font boldFont = new Font(Font, FontStyle.Bold))
			using (SolidBrush textBrush = new SolidBrush(textColor))
			{
				graphics.FillPath(fillBrush, path);
				graphics.DrawPath(pen, path);
				graphics.DrawString(Text, clickFlag ? boldFont : Font, textBrush, new RectangleF(0f, 0f, Width, Height), stringFormat);
			}
		}

		private GraphicsPath RoundedRectangle(Rectangle rectangle, float diameter)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddArc(rectangle.X, rectangle.Y, diameter, diameter, 180f, 90f);
			graphicsPath.AddArc(rectangle.X + rectangle.Width - diameter, rectangle.Y, diameter, diameter, 270f, 90f);
			graphicsPath.AddArc(rectangle.X + rectangle.Width - diameter, rectangle.Y + rectangle.Height - diameter, diameter, diameter, 0f, 90f);
			graphicsPath.AddArc(rectangle.X, rectangle.Y + rectangle.Height - diameter, diameter, diameter, 90f, 90f);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		public void PerformClick()
		{
			// CanSelect also depends on the control's visibility and its parents' state, so a
			// hidden button does not raise Click.
			if (Enabled && CanSelect)
			{
				// Calling OnClick directly fires Click without changing the mouse flags or
				// triggering a repaint.
				OnClick(EventArgs.Empty);
			}
		}
	}
}
