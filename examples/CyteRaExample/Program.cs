/*
 * Builds one form in code, with each control at a fixed pixel position, and runs it as the
 * application's main window. The list view sits inside the panel, so its location is measured from
 * the panel's corner. Every other control is added straight to the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyteRa;

namespace CyteRaExample
{
	/// <summary>
	/// One form that shows every CyteRa control.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			// Visual styles are enabled before any control is created.
			Application.EnableVisualStyles();
			Form form = new Form { Text = "CyteRa Example", ClientSize = new Size(560, 420), BackColor = Color.White };
			NMenuStrip menuStrip = new NMenuStrip();
			menuStrip.Items.Add(new ToolStripMenuItem("File"));
			NButton button = new NButton { Text = "NButton", Location = new Point(10, 40) };
			NSolidButton solidButton = new NSolidButton { Text = "NSolidButton", Location = new Point(140, 40) };
			NComboBox comboBox = new NComboBox { Location = new Point(270, 45) };
			comboBox.Items.AddRange(new object[] { "Static", "DHCP", "LLA" });
			// Selecting index 0 makes the combo box show Static when the form opens.
			comboBox.SelectedIndex = 0;
			// The Text set here is stored in NTextBox's inner text box.
			NTextBox textBox = new NTextBox { Text = "NTextBox", Location = new Point(10, 90), Size = new Size(255, 26), ForeColor = Color.Black };
			NProgressBar progressBar = new NProgressBar { Value = 60, Location = new Point(270, 98), Size = new Size(275, 10) };
			NGroupBox groupBox = new NGroupBox { Text = "NGroupBox", Location = new Point(10, 130), Size = new Size(255, 80) };
			NSolidGroupBox solidGroupBox = new NSolidGroupBox { Text = "NSolidGroupBox", Location = new Point(270, 130), Size = new Size(275, 80), GroupBoxColor = Color.FromArgb(230, 236, 245) };
			NPanel panel = new NPanel { Location = new Point(10, 220), Size = new Size(535, 190) };
			NListView listView = new NListView { CheckBoxes = true, Location = new Point(10, 10), Size = new Size(515, 170) };
			listView.Columns.Add("Model", 200);
			listView.Columns.Add("Serial Number", 200);
			// Only the first row starts checked; the check boxes appear because CheckBoxes is
			// true.
			listView.Items.Add(new ListViewItem(new[] { "Camera A", "N1000001" }) { Checked = true });
			listView.Items.Add(new ListViewItem(new[] { "Camera B", "N1000002" }));
			listView.Items.Add(new ListViewItem(new[] { "Camera C", "N1000003" }));
			panel.Controls.Add(listView);
			form.Controls.AddRange(new Control[] { button, solidButton, comboBox, textBox, progressBar, groupBox, solidGroupBox, panel, menuStrip });
			// The strip is already in the form's controls; this also names it as the form's main
			// menu.
			form.MainMenuStrip = menuStrip;
			// Run blocks until the form is closed.
			Application.Run(form);
		}
	}
}
