/*
 * A panel whose only custom drawing is a 2-pixel rounded border in BorderColor, drawn over a clear
 * to the parent's background. The constructor turns on user painting and double buffering and
 * makes BackColor transparent. Setting BorderColor invalidates the panel so the border is redrawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyteRa
{
	public class NPanel : Panel
	{
		private Color borderColor;

		public Color BorderColor
		{
			get
			{
				return borderColor;
			}
			set
			{
				borderColor = value;
				Invalidate();
			}
		}

		public NPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			BackColor = Color.Transparent;
			BorderStyle = BorderStyle.None;
			BorderColor = Color.SlateGray;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// Filling with the parent's color gives the transparent panel, including the corners
			// outside the arcs, the surrounding color.
			graphics.Clear(Parent.BackColor);
			// The one-pixel inset on each side keeps the 2-pixel pen, which is centered on the
			// path, inside the control.
			Rectangle rectangle = new Rectangle(1, 1, base.Width - 2, base.Height - 2);
			using (Pen pen = new Pen(BorderColor, 2f))
			using (GraphicsPath path = RoundedRectangle(rectangle, 12f))
			{
				graphics.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// On a 100 by 50 panel with diameter 12, the inset rectangle is (1,1,98,48), so the corner
		/// squares start at x 1 and 87 and at y 1 and 37.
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
