/*
 * Shows a small fixed-size window whose only content is a progress bar filling the client area.
 * Callers set ProgressMax, then advance the bar by assigning ProgressCount or by calling
 * IncreaseProgress. Loading the form resets the bar to zero.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Forms;
using System.Security.Principal;
using System.Data.SqlClient;

namespace MiviZo.Tools
{
    public class ProgressForm : LocalForm
    {
        private System.ComponentModel.IContainer components;
        private ProgressBar progressBar;

        private int m_ProgressMax;
        public string Title { get; set; } = Resources2.StringTable.Lookup(33920);

        public int ProgressMax
        {
            get { return m_ProgressMax; }
            // Writes Maximum at once, so a maximum set after the form is shown takes effect
            // immediately.
            set { progressBar.Maximum = m_ProgressMax = value; }
        }

        private int m_ProgressCount;
        public int ProgressCount
        {
            get { return m_ProgressCount; }
            set
            {
                m_ProgressCount = value;
                // ProgressBar throws ArgumentOutOfRangeException for values outside 0..Maximum, so
                // set ProgressMax first.
                progressBar.Value = m_ProgressCount;
            }
        }

        public ProgressForm()
        {
            InitializeComponent();
        }

        private void Splash_Load(object sender, EventArgs e)
        {
            // Any count set before the form loads is discarded here.
            progressBar.Value = 0;
            progressBar.Maximum = ProgressMax;
        }

        public void IncreaseProgress()
        {
            // Advances by Step, which is set to 1 in InitializeComponent, and stops at Maximum.
            progressBar.PerformStep();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Fill;
            this.progressBar.Location = new Point(0, 0);
            this.progressBar.Name = Resources2.StringTable.Lookup(654276);
            this.progressBar.Size = new Size(494, 42);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 2;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(494, 42);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject(Resources2.StringTable.Lookup(26058));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources2.StringTable.Lookup(654310);
            this.Text = Resources2.StringTable.Lookup(33920);
            this.Load += new EventHandler(this.Splash_Load);
            this.ResumeLayout(false);
        }
    }
}
