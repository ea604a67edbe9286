/*
 * A group box drawn as a filled rounded panel in GroupBoxColor with a 1-pixel BorderColor outline.
 * Its caption is a child Label at (15, 20) in the box's bold Font. Each OnPaint copies Text, Font
 * and ForeColor into the label and adds it to Controls before drawing the shape. Both color
 * setters invalidate so the box repaints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyteRa
{
	public class NSolidGroupBox : GroupBox
	{
		private Color groupBoxColor;

		private Color borderColor;

		/// <summary>
		/// Caption label. Its background is set to GroupBoxColor so it blends into the fill.
		/// </summary>
		private readonly Label groupName = new Label();

		public Color GroupBoxColor
		{
			get
			{
				return groupBoxColor;
			}
			set
			{
				groupBoxColor = value;
				Invalidate();
			}
		}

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

		public NSolidGroupBox()
		{
			GroupBoxColor = Color.White;
			BorderColor = SystemColors.Control;
			ForeColor = Color.Black;
			Font = new Font("Arial", 12f, FontStyle.Bold);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			groupName.BackColor = GroupBoxColor;
			groupName.Text = Text;
			groupName.Font = Font;
			groupName.Location = new Point(15, 20);
			groupName.AutoSize = true;
			groupName.ForeColor = ForeColor;
			Controls.Add(groupName);
			// Diameter 20 gives corners with a 10-pixel radius. The one-pixel inset keeps the
			// 1-pixel outline inside the control.
			using (GraphicsPath path = RoundedRectangle(new Rectangle(1, 1, Width - 2, Height - 2), 20f))
			using (SolidBrush brush = new SolidBrush(GroupBoxColor))
			using (Pen pen = new Pen(BorderColor, 1f))
			{
				// The fill is drawn first and the outline second, so the border sits over the
				// fill's edge.
				e.Graphics.FillPath(brush, path);
				e.Graphics.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// For a 200 by 100 box the path rectangle is (1,1,198,98), so the corner squares start at
		/// x 1 and 179 and at y 1 and 79.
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
