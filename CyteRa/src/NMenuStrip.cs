/*
 * A menu strip painted by a nested renderer that reads the strip's BackgroundColor and
 * ForegroundColor on every paint. The strip background and unselected items use BackgroundColor, a
 * selected item turns light gray, and item text takes ForegroundColor. The setters call Invalidate
 * so the strip repaints with the new colors.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CyteRa
{
	public class NMenuStrip : MenuStrip
	{
		/// <summary>
		/// Keeps a reference back to its strip, so color changes apply without creating a new
		/// renderer.
		/// </summary>
		private class CustomRenderer : ToolStripRenderer
		{
			private readonly NMenuStrip _menuStrip;

			public CustomRenderer(NMenuStrip menuStrip)
			{
				_menuStrip = menuStrip;
			}

			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				using (SolidBrush brush = new SolidBrush(_menuStrip.BackgroundColor))
				{
					e.Graphics.FillRectangle(brush, e.AffectedBounds);
				}
			}

			protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
			{
				// The item graphics use item coordinates, so the fill starts at the origin and
				// covers the item's full size.
				Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
				Color fillColor = (e.Item.Selected ? Color.LightGray : _menuStrip.BackgroundColor);
				using (SolidBrush brush = new SolidBrush(fillColor))
				{
					e.Graphics.FillRectangle(brush, bounds);
				}
			}

			protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
			{
				// The color is set before the base call so the base renderer draws the text with
				// it.
				e.TextColor = _menuStrip.ForegroundColor;
				base.OnRenderItemText(e);
			}
		}

		private Color _backgroundColor = Color.White;

		private Color _foregroundColor = Color.Black;

		public Color BackgroundColor
		{
			get
			{
				return _backgroundColor;
			}
			set
			{
				_backgroundColor = value;
				Invalidate();
			}
		}

		public Color ForegroundColor
		{
			get
			{
				return _foregroundColor;
			}
			set
			{
				_foregroundColor = value;
				Invalidate();
			}
		}

		public NMenuStrip()
		{
			Renderer = new CustomRenderer(this);
			Font = new Font("Arial", 9f);
		}
	}
}
