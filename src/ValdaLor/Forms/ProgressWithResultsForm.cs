/*
 * A caller sets Title and ProgressMax, shows the form, then calls AddResult once per item and Done
 * at the end. Each AddResult adds a row with the id and message, moves the bar one step and
 * handles pending window messages, so the form repaints while the caller's loop holds the UI
 * thread. Results gives access to the list of rows afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// Shows how far a batch has gone, with one result row per item: its id and its message,
    /// empty when the item went through.
    /// </summary>
    public class ProgressWithResultsForm : Form
    {
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top };
        private readonly ListView results = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        /// <summary>
        /// Stays disabled until Done, so the form cannot be closed through it while the batch is
        /// running.
        /// </summary>
        private readonly Button btnClose = new Button { Dock = DockStyle.Bottom, Text = "بستن", Enabled = false };

        public ProgressWithResultsForm()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            ClientSize = new Size(420, 320);
            StartPosition = FormStartPosition.CenterScreen;
            results.Columns.Add("ردیف", 80);
            results.Columns.Add("نتیجه", 300);
            Controls.Add(results);
            Controls.Add(progress);
            Controls.Add(btnClose);
            btnClose.Click += (s, e) => Close();
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public int ProgressMax
        {
            get { return progress.Maximum; }
            set { progress.Maximum = value; }
        }

        public ListView Results
        {
            get { return results; }
        }

        public void AddResult(int id, string message)
        {
            results.Items.Add(new ListViewItem(new[] { id.ToString(), message == "" ? "حذف شد" : message }));
            // Capped so that extra calls leave the bar at its maximum: with ProgressMax 3, a
            // fourth result keeps Value at 3 instead of making ProgressBar throw.
            progress.Value = System.Math.Min(progress.Value + 1, progress.Maximum);
            Application.DoEvents();
        }

        public void Done()
        {
            progress.Value = progress.Maximum;
            btnClose.Enabled = true;
        }
    }
}
