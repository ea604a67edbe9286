/*
 * A group box drawn as a 2-pixel rounded border, with its caption shown by a child Label instead
 * of the standard frame. Each OnPaint copies Text, ForeColor and BackColor into the label and adds
 * it to Controls. It then strokes the border in BorderColor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyteRa
{
	public class NGroupBox : GroupBox
	{
		private Color borderColor;

		private readonly Label groupName = new Label();

		/// <summary>
		/// Caption font, kept separate from the box's own Font.
		/// </summary>
		private readonly Font groupNameFont = new Font("Arial", 10f);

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

		public NGroupBox()
		{
			// ForeColor colors the caption label, and BorderColor colors the outline.
			ForeColor = Color.SlateGray;
			BorderColor = Color.SlateGray;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The label is refreshed on every paint, so changes to Text or the colors show after
			// the next repaint.
			groupName.BackColor = BackColor;
			groupName.Text = Text;
			groupName.Font = groupNameFont;
			groupName.Location = new Point(9, 5);
			groupName.AutoSize = true;
			groupName.ForeColor = ForeColor;
			Controls.Add(groupName);
			int borderWidth = 2;
			// Offsetting by borderWidth / 2 = 1 and shrinking by borderWidth = 2 centers the
			// 2-pixel pen on a path that keeps the whole stroke inside ClientSize.
			using (GraphicsPath path = RoundedRectangle(new Rectangle(borderWidth / 2, borderWidth / 2, base.ClientSize.Width - borderWidth, base.ClientSize.Height - borderWidth), 12f))
			using (Pen pen = new Pen(BorderColor, borderWidth))
			{
				e.Graphics.DrawPath(pen, path);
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
	}
}
