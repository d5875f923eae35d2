/*
 * Hosts a transparent CheckBox in a tool strip and exposes its Checked and CheckState, raising its
 * own CheckedChanged event.
 */
using System;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// A check box hosted in a tool strip.
    /// </summary>
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public event EventHandler CheckedChanged;

        public ToolStripCheckBox() : base(new CheckBox { BackColor = System.Drawing.Color.Transparent })
        {
            // The event is raised again with this host as sender, so handlers receive the tool
            // strip item rather than the inner CheckBox.
            CheckBox.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, e);
        }

        public CheckBox CheckBox
        {
            get { return (CheckBox)Control; }
        }

        public bool Checked
        {
            get { return CheckBox.Checked; }
            set { CheckBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return CheckBox.CheckState; }
            set { CheckBox.CheckState = value; }
        }
    }
}
