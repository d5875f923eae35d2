using System;
using System.Windows.Forms;

namespace App.Helpers
{
    /// <summary>
    /// Changes a form's controls from a worker thread: each call runs on the control's own
    /// thread.
    /// </summary>
    public static class FormHelper
    {
        public static void AddRow(ListView listView, string[] cells, object tag)
        {
            Run(listView, () => listView.Items.Add(new ListViewItem(cells) { Tag = tag }));
        }

        public static void StepIt(ProgressBar progressBar)
        {
            Run(progressBar, progressBar.PerformStep);
        }

        public static void SetEnabled(Control control, bool enabled)
        {
            Run(control, () => control.Enabled = enabled);
        }

        private static void Run(Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
