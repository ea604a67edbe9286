/*
 * A details-view list painted by its own handlers. OnDrawColumnHeader paints the headers in the
 * control's colors, with a divider between columns. OnDrawSubItem paints each cell, with an
 * optional checkbox in the first column. Row height is set indirectly through a 1-pixel-wide
 * SmallImageList whose image height is ItemHeight.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CyteRa
{
	public class NListView : ListView
	{
		/// <summary>
		/// Row height in pixels. Rows take their height from the small image size, which is why
		/// setting this resizes the image list's images.
		/// </summary>
		private int itemHeight = 30;

		public int ItemHeight
		{
			get
			{
				return itemHeight;
			}
			set
			{
				itemHeight = value;
				SmallImageList.ImageSize = new Size(1, itemHeight);
				Invalidate();
			}
		}

		public NListView()
		{
			// OwnerDraw sends header and cell painting to the overrides below.
			OwnerDraw = true;
			BorderStyle = BorderStyle.None;
			FullRowSelect = true;
			View = View.Details;
			Font = new Font("Segoe UI", 12f);
			Scrollable = false;
			SmallImageList = new ImageList();
			SmallImageList.ImageSize = new Size(1, itemHeight);
		}

		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
		{
			Color backColor = BackColor;
			Color foreColor = ForeColor;
			using (SolidBrush brush = new SolidBrush(backColor))
			{
				e.Graphics.FillRectangle(brush, e.Bounds);
			}
			// Header text stays on one vertically centered line and ends with an ellipsis when the
			// column is too narrow.
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
			switch (e.Header.TextAlign)
			{
			case HorizontalAlignment.Left:
				flags |= TextFormatFlags.Default;
				break;
			case HorizontalAlignment.Right:
				flags |= TextFormatFlags.Right;
				break;
			// Center falls here, so any alignment other than Left or Right is centered.
			default:
				flags |= TextFormatFlags.HorizontalCenter;
				break;
			}
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, e.Bounds, foreColor, flags);
			// The last column gets no divider. With three columns, only columns 0 and 1 draw a
			// line at their right edge.
			if (e.ColumnIndex < Columns.Count - 1)
			{
				int xPosition = e.Bounds.Right - 1;
				e.Graphics.DrawLine(Pens.Gainsboro, xPosition, e.Bounds.Top, xPosition, e.Bounds.Bottom);
			}
		}

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
		{
			Rectangle cellBounds = e.Bounds;
			if (CheckBoxes && e.ColumnIndex == 0)
			{
				// The checkbox is 16 pixels square, 4 pixels in from the cell's left edge, and
				// centered vertically. In a 30-pixel row its top is (30-16)/2 = 7 below the cell
				// top.
				Rectangle checkBoxRect = new Rectangle(cellBounds.Left + 4, cellBounds.Top + (cellBounds.Height - 16) / 2, 16, 16);
				CheckBoxRenderer.DrawCheckBox(e.Graphics, checkBoxRect.Location, e.Item.Checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
				// The background fill and the text below both start after the checkbox.
				cellBounds.X += 20;
				cellBounds.Width -= 20;
			}
			// Selected rows use a fixed light gray. Other rows use the subitem's own BackColor.
			Color backgroundColor = (e.Item.Selected ? Color.FromArgb(240, 240, 240) : e.SubItem.BackColor);
			Color textColor = e.SubItem.ForeColor;
			using (SolidBrush brush = new SolidBrush(backgroundColor))
			{
				e.Graphics.FillRectangle(brush, cellBounds);
			}
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
			// Unlike the header switch, this one has no default, so an unlisted alignment keeps
			// only the base flags.
			switch (e.Header.TextAlign)
			{
			case HorizontalAlignment.Left:
				flags |= TextFormatFlags.Default;
				break;
			case HorizontalAlignment.Right:
				flags |= TextFormatFlags.Right;
				break;
			case HorizontalAlignment.Center:
				flags |= TextFormatFlags.HorizontalCenter;
				break;
			}
			TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, cellBounds, textColor, flags);
		}

		protected override void OnResize(System.EventArgs e)
		{
			// Invalidating before the base handling repaints the whole list at the new size, not
			// just the newly exposed areas.
			Invalidate();
			base.OnResize(e);
		}
	}
}
