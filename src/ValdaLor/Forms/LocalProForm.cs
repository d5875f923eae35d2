using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// A dialog without the window frame: its own title (lblFormName) with a close button, and
    /// a line (lblSep) under them; the title bar moves the dialog.
    /// </summary>
    public class LocalProForm : LocalForm
    {
        protected Label lblFormName;
        protected Button btnClose;
        protected Label lblSep;
        private Point dragStart;

        public LocalProForm()
        {
            lblFormName = new Label { Name = "lblFormName", Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleRight, Padding = new Padding(0, 0, 8, 0) };
            btnClose = new Button { Name = "btnClose", Text = "×", FlatStyle = FlatStyle.Flat, Size = new Size(30, 30), Location = new Point(0, 0), Anchor = AnchorStyles.Top | AnchorStyles.Left, TabStop = false };
            lblSep = new Label { Name = "lblSep", Dock = DockStyle.Top, Height = 1, BackColor = Color.DarkGray };
            Controls.Add(lblSep);
            Controls.Add(lblFormName);
            Controls.Add(btnClose);
            btnClose.BringToFront();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            btnClose.Click += (s, e) => Close();
            lblFormName.MouseDown += (s, e) => dragStart = e.Location;
            lblFormName.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
                }
            };
        }

        /// <summary>
        /// Shows the form's caption in its title.
        /// </summary>
        protected void Init()
        {
            lblFormName.Text = Text;
        }
    }
}
