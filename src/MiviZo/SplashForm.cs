using System;
using System.Drawing;
using System.Windows.Forms;
using App.Config;

namespace MiviZo
{
    /// <summary>
    /// The start's splash: the program's name and logo, and a bar that moves one step for each
    /// start step. It runs on a thread of its own; IncreaseProgress may come from another thread,
    /// before the window exists.
    /// </summary>
    public class SplashForm : Form
    {
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Bottom, Maximum = 7, Height = 12 };
        private int steps;

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(420, 220);
            BackColor = Color.White;
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = ClubConfiguration.ClubLogo, SizeMode = PictureBoxSizeMode.CenterImage });
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 40, Text = ClubConfiguration.SettingText03, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 14f) });
            Controls.Add(progress);
            Shown += (s, e) => progress.Value = Math.Min(steps, progress.Maximum);
        }

        public void IncreaseProgress()
        {
            steps++;
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() => progress.Value = Math.Min(steps, progress.Maximum)));
            }
        }
    }
}
