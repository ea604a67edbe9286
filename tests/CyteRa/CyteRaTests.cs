/*
 * Checks the CyteRa WinForms controls by placing each one alone on a shown form and inspecting the
 * pixels it renders, or by driving clicks and keystrokes and counting the events raised. Run hosts
 * the control and evaluates the check while the form is visible, and Draw renders the control to a
 * bitmap the size of the control. Argb turns pixels into comparable integers. Hover is produced by
 * subclasses that enter the hover state in their constructor, and the list view is read from the
 * screen because its rows are not captured by DrawToBitmap.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyteRa;
using Xunit;

namespace Tests.CyteRa
{
	/// <summary>
	/// Each control is shown alone at 0,0 on a form and read back through DrawToBitmap, or driven
	/// as a user would.
	/// </summary>
	public class CyteRaTests
	{
		/// <summary>
		/// An unusual form colour, so that a pixel equal to it shows that the control left that
		/// spot unpainted.
		/// </summary>
		private static readonly Color Behind = Color.FromArgb(250, 240, 200);

		/// <summary>
		/// The protected window procedure, used to hand messages straight to a control as if
		/// Windows had sent them.
		/// </summary>
		private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

		/// <summary>
		/// Enters the hover state at construction, so the button is drawn hovered without any real
		/// mouse movement.
		/// </summary>
		private class HoveredButton : NButton
		{
			public HoveredButton() { OnMouseEnter(EventArgs.Empty); }
		}

		private class HoveredSolidButton : NSolidButton
		{
			public HoveredSolidButton() { OnMouseEnter(EventArgs.Empty); }
		}

		/// <summary>
		/// The check must take everything it needs while the form is shown, because the form is
		/// disposed as soon as the check returns.
		/// </summary>
		private static T Run<T>(Control control, Func<T> check)
		{
			using (Form form = new Form { BackColor = Behind, ClientSize = new Size(400, 300) })
			{
				form.Controls.Add(control);
				form.Show();
				// Pumps pending messages so that handles exist and layout has happened before the
				// check runs.
				Application.DoEvents();
				return check();
			}
		}

		private static Bitmap Draw(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		/// <summary>
		/// Compares as ARGB integers because Color equality also compares names, so Color.Blue
		/// differs from an unnamed colour with the same channels.
		/// </summary>
		private static int Argb(Bitmap bitmap, int x, int y) => bitmap.GetPixel(x, y).ToArgb();

		/// <summary>
		/// The cases sit on either side of the fill edge, all sampled at row 5: at 50, x = 100 is
		/// filled and x = 200 is not; at 100, x = 290 is still filled; at 0, even x = 5 shows the
		/// background.
		/// </summary>
		[Theory]
		[InlineData(50, 100, true)]
		[InlineData(50, 200, false)]
		[InlineData(100, 290, true)]
		[InlineData(0, 5, false)]
		public void NProgressBar_FillsValueShareOfWidth(int value, int x, bool filled)
		{
			NProgressBar bar = new NProgressBar { Value = value, ProgressBarColor = Color.Blue };
			int pixel = Run(bar, () => Argb(Draw(bar), x, 5));
			Assert.Equal((filled ? Color.Blue : bar.BackgroundColor).ToArgb(), pixel);
		}

		[Theory]
		[InlineData(true, false)]
		[InlineData(false, false)]
		[InlineData(false, true)]
		public void NSolidButton_ClicksAndFillsOnlyWhenEnabled_HoverOverridesFill(bool enabled, bool hovered)
		{
			NSolidButton button = hovered ? new HoveredSolidButton() : new NSolidButton();
			button.BackColor = Color.FromArgb(0, 0, 128);
			button.Enabled = enabled;
			int clicks = 0;
			button.Click += (s, e) => clicks++;
			// The click and the draw both happen while the button is shown; a disabled button must
			// raise no Click.
			int pixel = Run(button, () => { button.PerformClick(); return Argb(Draw(button), 8, 17); });
			Assert.Equal(enabled ? 1 : 0, clicks);
			// Hover takes precedence (BackColor lightened by 0.2); otherwise an enabled button
			// shows its BackColor and a disabled one a lighter tint (0.7).
			Color fill = hovered ? ControlPaint.Light(button.BackColor, 0.2f) : enabled ? button.BackColor : ControlPaint.Light(button.BackColor, 0.7f);
			Assert.Equal(fill.ToArgb(), pixel);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void NButton_DrawsBlueBorder_HoverFillsLightGray(bool hovered)
		{
			NButton button = hovered ? new HoveredButton() : new NButton();
			Bitmap bitmap = Run(button, () => Draw(button));
			// (1,17) lies on the border and (8,17) inside it; unhovered, the inside is unpainted
			// and shows the form, and the corner pixel (0,0) stays unpainted either way.
			Assert.Equal(Color.FromArgb(68, 138, 255).ToArgb(), Argb(bitmap, 1, 17));
			Assert.Equal((hovered ? Color.LightGray : Behind).ToArgb(), Argb(bitmap, 8, 17));
			Assert.Equal(Behind.ToArgb(), Argb(bitmap, 0, 0));
		}

		[Theory]
		[InlineData(-1)]
		[InlineData(1)]
		public void NComboBox_DrawsSelectedItemText(int selectedIndex)
		{
			NComboBox comboBox = new NComboBox { ForeColor = Color.Black };
			comboBox.Items.AddRange(new object[] { "Static", "DHCP" });
			comboBox.SelectedIndex = selectedIndex;
			Bitmap bitmap = Run(comboBox, () => Draw(comboBox));
			int dark = 0;
			// The scan skips a 2-pixel margin top and bottom and the rightmost 20 pixels, so only
			// the text area is counted. More than 10 dark pixels means text was drawn; with index
			// -1 none should be.
			for (int x = 3; x < comboBox.Width - 20; x++)
			{
				for (int y = 2; y < comboBox.Height - 2; y++)
				{
					dark += bitmap.GetPixel(x, y).GetBrightness() < 0.5f ? 1 : 0;
				}
			}
			Assert.Equal(selectedIndex >= 0, dark > 10);
			Assert.Equal(Color.FromArgb(204, 204, 204).ToArgb(), Argb(bitmap, 0, 12));
		}

		[Fact]
		public void NGroupBox_DrawsBorderAndCaptionLabel()
		{
			NGroupBox groupBox = new NGroupBox { Text = "Network", BorderColor = Color.Red, Size = new Size(200, 100) };
			Control label = null;
			// The caption label is fetched while the form is shown, and it must be the group box's
			// only child control.
			Bitmap bitmap = Run(groupBox, () => { Bitmap drawn = Draw(groupBox); label = Assert.Single(groupBox.Controls.Cast<Control>()); return drawn; });
			Assert.Equal(Color.Red.ToArgb(), Argb(bitmap, 1, 50));
			Assert.Equal("Network", Assert.IsType<Label>(label).Text);
		}

		[Fact]
		public void NSolidGroupBox_FillsRoundedShapeInsideBorder()
		{
			NSolidGroupBox groupBox = new NSolidGroupBox { GroupBoxColor = Color.Honeydew, BorderColor = Color.Red, Size = new Size(200, 100) };
			Bitmap bitmap = Run(groupBox, () => Draw(groupBox));
			// (100,80) lies well inside the filled shape, and (1,50) lies on the left border.
			Assert.Equal(Color.Honeydew.ToArgb(), Argb(bitmap, 100, 80));
			Assert.Equal(Color.Red.ToArgb(), Argb(bitmap, 1, 50));
		}

		[Fact]
		public void NPanel_DrawsBorderOverParentColour()
		{
			NPanel panel = new NPanel { BorderColor = Color.Red, Size = new Size(200, 100) };
			Bitmap bitmap = Run(panel, () => Draw(panel));
			Assert.Equal(Color.Red.ToArgb(), Argb(bitmap, 1, 50));
			// The panel paints only its border; its middle and its corner show the form's colour.
			Assert.Equal(Behind.ToArgb(), Argb(bitmap, 100, 50));
			Assert.Equal(Behind.ToArgb(), Argb(bitmap, 0, 0));
		}

		[Fact]
		public void NMenuStrip_PaintsBackgroundColor()
		{
			NMenuStrip menuStrip = new NMenuStrip { BackgroundColor = Color.Honeydew };
			menuStrip.Items.Add(new ToolStripMenuItem("File"));
			Bitmap bitmap = Run(menuStrip, () => Draw(menuStrip));
			// Sampled near the right edge, past the single "File" item, so that the pixel shows
			// the strip's own background.
			Assert.Equal(Color.Honeydew.ToArgb(), Argb(bitmap, menuStrip.Width - 5, menuStrip.Height / 2));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void NListView_ItemHeightSetsRowHeight_CheckBoxesAreDrawn(bool checkBoxes)
		{
			NListView listView = new NListView { Size = new Size(300, 200), ItemHeight = 40, CheckBoxes = checkBoxes, BackColor = Color.White };
			listView.Columns.Add("Model", 200);
			listView.Items.Add("");
			listView.Items.Add("");
			Rectangle row = Rectangle.Empty;
			Bitmap bitmap = Run(listView, () =>
			{
				// The rows are drawn by the list's own inner window, so they are read from the screen.
				row = listView.GetItemRect(1);
				Bitmap shot = new Bitmap(listView.Width, listView.Height);
				Graphics.FromImage(shot).CopyFromScreen(listView.PointToScreen(Point.Empty), Point.Empty, listView.Size);
				return shot;
			});
			// ItemHeight sets the row height to 40, and row 1's rectangle is read while the list
			// is shown.
			Assert.Equal(40, row.Height);
			int drawn = 0;
			// The items have no text, so any non-white pixel in the first 20 pixels of the row's
			// middle line can only come from a check box.
			for (int x = row.Left + 4; x < row.Left + 20; x++)
			{
				drawn += Argb(bitmap, x, row.Top + 20) != Color.White.ToArgb() ? 1 : 0;
			}
			Assert.Equal(checkBoxes, drawn > 0);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void NTextBox_TypedTextIsTextUnlessReadOnly(bool readOnly)
		{
			NTextBox box = new NTextBox { ReadOnly = readOnly };
			int changes = 0;
			box.TextChanged += (s, e) => changes++;
			string text = Run(box, () =>
			{
				// Each character reaches the focused inner box as the WM_CHAR a key press sends.
				Control inner = box.Controls[0];
				inner.Focus();
				foreach (char c in "abc")
				{
					// The characters go to the inner box, whose read-only state drops them; the
					// outer box's Text and TextChanged follow the inner box, once per character.
					WndProc.Invoke(inner, new object[] { Message.Create(inner.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
				}
				return box.Text;
			});
			Assert.Equal(readOnly ? "" : "abc", text);
			Assert.Equal(readOnly ? 0 : 3, changes);
		}

		/// <summary>
		/// Disabled colours win over read-only ones, as the last case shows: a box that is both
		/// disabled and read-only uses the disabled fill and border.
		/// </summary>
		[Theory]
		[InlineData(true, false, "White", "Blue")]
		[InlineData(true, true, "Khaki", "Green")]
		[InlineData(false, true, "LightGray", "Gray")]
		public void NTextBox_EachStatePaintsItsOwnFillAndBorder(bool enabled, bool readOnly, string fill, string border)
		{
			NTextBox box = new NTextBox
			{
				SmoothingType = System.Drawing.Drawing2D.SmoothingMode.None,
				CustomBGColor = Color.White, BorderColor = Color.Blue,
				ReadOnlyBackgroundColor = Color.Khaki, ReadOnlyBorderColor = Color.Green,
				DisabledBackgroundColor = Color.LightGray, DisabledBorderColor = Color.Gray, DisabledTextColor = Color.DarkGray,
				ForeColor = Color.Black, Enabled = enabled, ReadOnly = readOnly
			};
			Control inner = null;
			Bitmap bitmap = Run(box, () => { inner = box.Controls[0]; return Draw(box); });
			Assert.Equal(Color.FromName(fill).ToArgb(), Argb(bitmap, 4, 13));
			Assert.Equal(Color.FromName(border).ToArgb(), Argb(bitmap, 1, 13));
			// The inner box must carry the same fill colour, and the disabled text colour when the
			// box is disabled.
			Assert.Equal(Color.FromName(fill), inner.BackColor);
			Assert.Equal(enabled ? Color.Black : Color.DarkGray, inner.ForeColor);
		}

		[Fact]
		public void NTextBox_TransparentReadOnlyFillShowsParentColour()
		{
			NTextBox box = new NTextBox { ReadOnly = true, ReadOnlyBackgroundColor = Color.Transparent, ReadOnlyBorderColor = Color.Transparent };
			Control inner = null;
			Bitmap bitmap = Run(box, () => { inner = box.Controls[0]; return Draw(box); });
			// A transparent read-only fill and border leave the form's colour showing, and the
			// inner box takes that concrete colour rather than Transparent.
			Assert.Equal(Behind.ToArgb(), Argb(bitmap, 1, 13));
			Assert.Equal(Behind.ToArgb(), Argb(bitmap, 4, 13));
			Assert.Equal(Behind, inner.BackColor);
		}
	}
}
