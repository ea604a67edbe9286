using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyteRa
{
	/// <summary>
	/// Text box drawn as a rounded field around a borderless inner TextBox. Normal, read-only and
	/// disabled states each have their own fill and border colour.
	/// </summary>
	public class NTextBox : Control
	{
		private readonly TextBox textBox = new TextBox();

		private Color borderColor = Color.FromArgb(180, 180, 180);

		private Color customBGColor = Color.White;

		private Color disabledBackgroundColor = Color.LightGray;

		private Color disabledBorderColor = Color.Gray;

		private Color disabledTextColor = Color.DarkGray;

		private Color readOnlyBackgroundColor = Color.WhiteSmoke;

		private Color readOnlyBorderColor = Color.FromArgb(180, 180, 180);

		private SmoothingMode smoothingType = SmoothingMode.AntiAlias;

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

		public Color CustomBGColor
		{
			get
			{
				return customBGColor;
			}
			set
			{
				customBGColor = value;
				Invalidate();
			}
		}

		public Color DisabledBackgroundColor
		{
			get
			{
				return disabledBackgroundColor;
			}
			set
			{
				disabledBackgroundColor = value;
				Invalidate();
			}
		}

		public Color DisabledBorderColor
		{
			get
			{
				return disabledBorderColor;
			}
			set
			{
				disabledBorderColor = value;
				Invalidate();
			}
		}

		public Color DisabledTextColor
		{
			get
			{
				return disabledTextColor;
			}
			set
			{
				disabledTextColor = value;
				Invalidate();
			}
		}

		public Color ReadOnlyBackgroundColor
		{
			get
			{
				return readOnlyBackgroundColor;
			}
			set
			{
				readOnlyBackgroundColor = value;
				Invalidate();
			}
		}

		public Color ReadOnlyBorderColor
		{
			get
			{
				return readOnlyBorderColor;
			}
			set
			{
				readOnlyBorderColor = value;
				Invalidate();
			}
		}

		public SmoothingMode SmoothingType
		{
			get
			{
				return smoothingType;
			}
			set
			{
				smoothingType = value;
				Invalidate();
			}
		}

		public int MaxLength
		{
			get
			{
				return textBox.MaxLength;
			}
			set
			{
				textBox.MaxLength = value;
			}
		}

		public bool MultiLine
		{
			get
			{
				return textBox.Multiline;
			}
			set
			{
				textBox.Multiline = value;
				PerformLayout();
			}
		}

		/// <summary>
		/// True hides the text behind the system password character.
		/// </summary>
		public bool PasswordChar
		{
			get
			{
				return textBox.UseSystemPasswordChar;
			}
			set
			{
				textBox.UseSystemPasswordChar = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return textBox.ReadOnly;
			}
			set
			{
				textBox.ReadOnly = value;
				Invalidate();
			}
		}

		public HorizontalAlignment TextAlignment
		{
			get
			{
				return textBox.TextAlign;
			}
			set
			{
				textBox.TextAlign = value;
			}
		}

		/// <summary>
		/// The text lives in the inner box, so what the user types is what this returns.
		/// </summary>
		public override string Text
		{
			get
			{
				return textBox.Text;
			}
			set
			{
				textBox.Text = value;
			}
		}

		public NTextBox()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			// Focus goes to the inner box, not to this control.
			SetStyle(ControlStyles.Selectable, value: false);
			BackColor = Color.Transparent;
			Size = new Size(200, 26);
			textBox.BorderStyle = BorderStyle.None;
			textBox.TextChanged += textBox_TextChanged;
			Controls.Add(textBox);
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			OnTextChanged(e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// 8 pixels each side keep the inner box clear of the rounded corners; a single-line box
			// keeps its own height and is centred vertically.
			textBox.Location = new Point(8, MultiLine ? 4 : (Height - textBox.Height) / 2);
			textBox.Width = Width - 16;
			if (MultiLine)
			{
				textBox.Height = Height - 8;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingType;
			// The parent's colour stands in for transparency, so a parent must be set when painting.
			graphics.Clear(Parent.BackColor);
			// Disabled wins over read-only.
			Color backgroundColor = (!Enabled ? DisabledBackgroundColor : (ReadOnly ? ReadOnlyBackgroundColor : CustomBGColor));
			Color color = (!Enabled ? DisabledBorderColor : (ReadOnly ? ReadOnlyBorderColor : BorderColor));
			using (GraphicsPath path = RoundedRectangle(new Rectangle(1, 1, Width - 2, Height - 2), 10f))
			using (SolidBrush brush = new SolidBrush(backgroundColor))
			using (Pen pen = new Pen(color, 1f))
			{
				graphics.FillPath(brush, path);
				graphics.DrawPath(pen, path);
			}
			// The inner box is refreshed on every paint. It can't be transparent, so a transparent
			// fill gives it the parent's colour.
			textBox.BackColor = (backgroundColor.A == 255 ? backgroundColor : Parent.BackColor);
			textBox.ForeColor = (Enabled ? ForeColor : DisabledTextColor);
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
