/*
 * A flat progress bar that paints a rounded track in BackgroundColor and, over it, a rounded fill
 * in ProgressBarColor whose width grows with Value. The constructor takes painting over from the
 * native control. Both color setters invalidate so the bar redraws.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyteRa
{
	public class NProgressBar : ProgressBar
	{
		private Color progressBarColor = Color.Black;

		/// <summary>
		/// Backs the BackgroundColor property, whose color paints the track.
		/// </summary>
		public Color backgroundColor = Color.FromArgb(210, 210, 210);

		public Color ProgressBarColor
		{
			get
			{
				return progressBarColor;
			}
			set
			{
				progressBarColor = value;
				Invalidate();
			}
		}

		public Color BackgroundColor
		{
			get
			{
				return backgroundColor;
			}
			set
			{
				backgroundColor = value;
				Invalidate();
			}
		}

		public NProgressBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			Size = new Size(300, 10);
			Style = ProgressBarStyle.Continuous;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			// Corners outside the rounded track take the parent's color.
			graphics.Clear(Parent.BackColor);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Fill width is Value's share of the Minimum to Maximum range of the full width: width
			// 300, Value 50, Minimum 0, Maximum 100 gives 150.
			int progressWidth = (int)((double)base.Width * ((double)(Value - Minimum) / (double)(Maximum - Minimum)));
			using (GraphicsPath path = RoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), 3f))
			using (SolidBrush brush = new SolidBrush(BackgroundColor))
			{
				graphics.FillPath(brush, path);
			}
			// When Value equals Minimum the width is 0, and nothing is drawn over the track.
			if (progressWidth > 0)
			{
				// The fill is two pixels narrower than the computed width. At Value = Maximum on a
				// 300-pixel bar, it ends at x 298, inside the 299-pixel track.
				using (GraphicsPath pathProgress = RoundedRectangle(new Rectangle(0, 0, progressWidth - 2, Height - 1), 3f))
				using (SolidBrush brush = new SolidBrush(progressBarColor))
				{
					graphics.FillPath(brush, pathProgress);
				}
			}
		}

		/// <summary>
		/// Diameter 3 gives corners with a 1.5-pixel radius, small enough for the default 10-pixel
		/// height.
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
