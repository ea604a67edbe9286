/*
 * Sets the colour, text or enabled state of a label, solid button or text box from any thread.
 * Each method checks InvokeRequired and, when called off the control's UI thread, hands the
 * assignment to Invoke as a lambda; otherwise it sets the property directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyteRa;

namespace NovaFinder
{
    public class CustomUserControl
    {
        public void UpdateLabelColor(Label label, Color color)
        {
            // Invoke waits until the UI thread has run the lambda, so the calling thread blocks
            // until the label is updated.
            if (label.InvokeRequired)
            {
                label.Invoke(new Action(() => label.ForeColor = color));
            }
            else
            {
                label.ForeColor = color;
            }
        }

        public void UpdateLabelText(Label label, String text)
        {
            if (label.InvokeRequired)
            {
                label.Invoke(new Action(() => label.Text = text));
            }
            else
            {
                label.Text = text;
            }
        }

        public void UpdateBtnEnabled(NSolidButton nSolidButton, bool enabled)
        {
            if (nSolidButton.InvokeRequired)
            {
                nSolidButton.Invoke(new Action(() => nSolidButton.Enabled = enabled));
            }
            else
            {
                nSolidButton.Enabled = enabled;
            }
        }

        public void UpdateNTextBoxForeColor(NTextBox nTextBox, Color color)
        {
            if (nTextBox.InvokeRequired)
            {
                nTextBox.Invoke(new Action(() => nTextBox.ForeColor = color));
            }
            else
            {
                nTextBox.ForeColor = color;
            }
        }
    }
}
