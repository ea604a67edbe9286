/*
 * Draws a custom-painted button as a rounded outline whose fill and text colors follow the
 * pointer. The four mouse overrides set two flags and call Invalidate, so OnPaint redraws with the
 * new state. enterFlag tracks hover and clickFlag tracks a press. OnPaint builds the outline from
 * RoundedRectangle, fills it, strokes a blue border and centers Text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace CyteRa
{
	public class NButton : Control
	{
		/// <summary>
		/// True between MouseEnter and MouseLeave. OnPaint uses it to pick the light gray fill and
		/// white text.
		/// </summary>
		private bool enterFlag;

		/// <summary>
		/// True between MouseDown and MouseUp. While it is set, the press blue replaces the hover
		/// fill.
		/// </summary>
		private bool clickFlag;

		public NButton()
		{
			// UserPaint together with AllPaintingInWmPaint hands all drawing to OnPaint.
			// ResizeRedraw repaints the whole control on a size change, so the rounded corners
			// follow the new bounds.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			DoubleBuffered = true;
			Font = new Font("Segoe UI", 11f, FontStyle.Bold);
			Size = new Size(120, 35);
			Cursor = Cursors.Hand;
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
			graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			// Clearing to the parent's color gives the area outside the rounded corners the color
			// of what surrounds the button. This needs Parent to be set at paint time.
			graphics.Clear(Parent.BackColor);
			// This is the hover-only fill. When clickFlag is set, the fill brush below uses the
			// press color instead.
			Color color = (enterFlag ? Color.LightGray : Color.Transparent);
			// The path is inset by one pixel on each side, so the 2-pixel pen centered on it stays
			// inside the client area.
			using (StringFormat stringFormat = new StringFormat
			{
				LineAlignment = StringAlignment.Center,
				Alignment = StringAlignment.Center
			})
			using (GraphicsPath path = RoundedRectangle(new Rectangle(1, 1, Width - 2, Height - 2), 12f))
			using (SolidBrush fillBrush = new SolidBrush(clickFlag ? Color.FromArgb(64, 121, 216) : color))
			using (Pen pen = new Pen(Color.FromArgb(68, 138, 255), 2f))
			using (SolidBrush textBrush = new SolidBrush(enterFlag ? Color.White : Color.FromArgb(68, 138, 255)))
			{
				graphics.FillPath(fillBrush, path);
				graphics.DrawPath(pen, path);
				// Text is centered in the full client rectangle rather than in the inset path.
				graphics.DrawString(Text, Font, textBrush, new RectangleF(0f, 0f, Width, Height), stringFormat);
			}
		}

		/// <summary>
		/// diameter is the side of each corner arc's bounding square, so 12 gives a 6-pixel
		/// corner radius. The arcs run clockwise from top-left, and CloseFigure adds the left edge.
		/// </summary>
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
	}
}
