/*
 * A drop-down list that paints both its closed face and its list rows. The constructor forces
 * DropDownList and OwnerDrawFixed. OnDrawItem then draws each row, and OnPaint draws the closed
 * box: a white rounded rectangle with a gray border, the selected item's text and a chevron.
 * Setting HoverSelectionColor or changing the selection calls Invalidate, which redraws the face.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyteRa
{
	public class NComboBox : ComboBox
	{
		/// <summary>
		/// Background for the highlighted row in the open list. All other rows use BackColor.
		/// </summary>
		private Color hoverSelectionColor = Color.LightGray;

		public Color HoverSelectionColor
		{
			get
			{
				return hoverSelectionColor;
			}
			set
			{
				hoverSelectionColor = value;
				Invalidate();
			}
		}

		public NComboBox()
		{
			// Opaque stops the framework from painting a background first, because OnPaint covers
			// the whole client area itself.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			SetStyle(ControlStyles.Selectable, value: false);
			// OwnerDrawFixed sends every list row through OnDrawItem at ItemHeight (20) pixels.
			// DropDownList blocks free text entry, so the face only ever shows an entry from
			// Items.
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
			Cursor = Cursors.Hand;
			BackColor = Color.White;
			ForeColor = Color.Black;
			Size = new Size(135, 25);
			ItemHeight = 20;
			DropDownHeight = 100;
			Font = new Font("Arial", 10f);
			DoubleBuffered = true;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			// Index is -1 when there is no item to draw. Without this return, Items[e.Index] would
			// throw.
			if (e.Index < 0)
			{
				return;
			}
			// While the list is open, the Selected state marks the row under the pointer, so it
			// serves as the hover test.
			bool isHovered = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			Color backgroundColor = (isHovered ? hoverSelectionColor : BackColor);
			// Rows that are not highlighted draw their text in dim gray instead of ForeColor.
			Color textColor = (isHovered ? ForeColor : Color.DimGray);
			string text = GetItemText(Items[e.Index]);
			using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
			using (SolidBrush textBrush = new SolidBrush(textColor))
			{
				e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
				e.Graphics.DrawString(text, e.Font, textBrush, e.Bounds);
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			// Repaints the closed face so it shows the newly chosen item's text.
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			// Corners outside the rounded path take the parent's color.
			graphics.Clear(Parent.BackColor);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = RoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), 5f))
			{
				// Both gradient colors are white, so this is a solid white fill. Clipping to the
				// path keeps it inside the rounded corners.
				using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.White, Color.White, 90f))
				{
					graphics.SetClip(path);
					graphics.FillRectangle(brush, ClientRectangle);
					graphics.ResetClip();
					using (Pen borderPen = new Pen(Color.FromArgb(204, 204, 204)))
					{
						graphics.DrawPath(borderPen, path);
					}
					// With no selection (SelectedIndex -1), the face shows only the box and the
					// arrow.
					if (SelectedIndex >= 0 && Items.Count > 0)
					{
						string selectedText = GetItemText(Items[SelectedIndex]);
						// The text area leaves 3 pixels on the left and about 20 on the right,
						// which keeps the text clear of the arrow.
						Rectangle textRect = new Rectangle(3, 0, Width - 20, Height);
						using (StringFormat sf = new StringFormat
						{
							LineAlignment = StringAlignment.Center,
							Alignment = StringAlignment.Near
						})
						using (SolidBrush textBrush = new SolidBrush(ForeColor))
						{
							graphics.DrawString(selectedText, Font, textBrush, textRect, sf);
						}
					}
					// The chevron sits 18 pixels from the right edge. At width 135 its strokes run
					// from (117,10) down to (121,14) and back up to (125,10), and tipPen adds a
					// one-pixel point below the vertex. arrowY is fixed rather than derived from
					// Height.
					int arrowX = Width - 18;
					int arrowY = 10;
					int arrowWidth = 4;
					int arrowHeight = 4;
					using (Pen arrowPen = new Pen(Color.FromArgb(160, 160, 160), 2f))
					using (Pen tipPen = new Pen(Color.FromArgb(160, 160, 160)))
					{
						graphics.DrawLine(arrowPen, new Point(arrowX, arrowY), new Point(arrowX + arrowWidth, arrowY + arrowHeight));
						graphics.DrawLine(arrowPen, new Point(arrowX + arrowWidth, arrowY + arrowHeight), new Point(arrowX + arrowWidth * 2, arrowY));
						graphics.DrawLine(tipPen, new Point(arrowX + arrowWidth, arrowY + arrowHeight + 1), new Point(arrowX + arrowWidth, arrowY + arrowHeight));
					}
				}
			}
		}

		/// <summary>
		/// For the face, diameter 5 on the (0,0,134,24) rectangle of a default 135 by 25 box puts
		/// the corner squares at x 0 and 129 and at y 0 and 19.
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
