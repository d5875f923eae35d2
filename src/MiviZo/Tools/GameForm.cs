/*
 * A small dialog with two game icons and three links, each of which passes a string from
 * Resources2.StringTable.Lookup to Process.Start. The game icons and two of the links close the
 * form once the process starts. The lnkTarikh link leaves the form open. An empty catch block
 * around each launch swallows any failure, so the form stays open and shows no message.
 */
namespace MiviZo.Tools {
    using MiviZo.Properties;
    using ValdaLor.Forms;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class GameForm : ValdaLor.Forms.LocalProForm {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel lnkTarikh;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.LinkLabel linkWww;
        private System.Windows.Forms.LinkLabel linkTelgram;
        private System.Windows.Forms.PictureBox picTetris;
        private System.Windows.Forms.PictureBox picGame2048;
        /// <summary>
        /// InitializeComponent runs first so that the controls and their handlers exist before Init
        /// is called.
        /// </summary>
        public GameForm() {
            InitializeComponent();
            Init();
        }
        private void Tools_Load(object sender, EventArgs e) {
        }
        /// <summary>
        /// btnCancel is also the form's CancelButton, so pressing Escape runs this handler too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }
        /// <summary>
        /// This is the only launch handler that does not close the form afterwards.
        /// </summary>
        private void lnkTarikh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                System.Diagnostics.ProcessStartInfo sInfo = new ProcessStartInfo(Resources2.StringTable.Lookup(-707680340 ^ -707239990));
                Process.Start(sInfo);
            }
            catch {
            }
        }
        private void linkWww_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                Process.Start(Resources2.StringTable.Lookup(1250356520 ^ 1250891138));
                // Close is reached only if Process.Start returns without throwing, so a failed
                // launch leaves the dialog open.
                this.Close();
            }
            catch {
            }
        }
        private void linkTelgram_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                Process.Start(Resources2.StringTable.Lookup(-1754510981 ^ -1754943043));
                this.Close();
            }
            catch {
            }
        }
        private void picGame2048_Click(object sender, EventArgs e) {
            try {
                Process.Start(Resources2.StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1695937394));
                this.Close();
            }
            catch {
            }
        }
        private void picTetris_Click(object sender, EventArgs e) {
            try {
                Process.Start(Resources2.StringTable.Lookup(1924645028 << 4 ^ 729150086));
                this.Close();
            }
            catch {
            }
        }
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lnkTarikh = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.linkTelgram = new System.Windows.Forms.LinkLabel();
            this.linkWww = new System.Windows.Forms.LinkLabel();
            this.picTetris = new System.Windows.Forms.PictureBox();
            this.picGame2048 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picTetris)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGame2048)).BeginInit();
            this.SuspendLayout();
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.lblFormName.BackColor = System.Drawing.SystemColors.Control;
            // 
            // lnkTarikh
            // 
            this.lnkTarikh.AutoSize = true;
            this.lnkTarikh.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(1876124041 ^ 1876127183), 8.25F);
            this.lnkTarikh.Location = new System.Drawing.Point(12, 240);
            this.lnkTarikh.Name = Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18733422);
            this.lnkTarikh.Size = new System.Drawing.Size(117, 13);
            this.lnkTarikh.TabIndex = 2;
            this.lnkTarikh.TabStop = true;
            this.lnkTarikh.Text = Resources2.StringTable.Lookup(unchecked(-(857769538)) ^ -858357416);
            this.lnkTarikh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTarikh_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(313, 235);
            this.btnCancel.Name = Resources2.StringTable.Lookup(1511300783 ^ 1511267085);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835061647);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // linkTelgram
            // 
            this.linkTelgram.AutoSize = true;
            this.linkTelgram.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710913501), 8.25F);
            this.linkTelgram.Location = new System.Drawing.Point(60, 167);
            this.linkTelgram.Name = Resources2.StringTable.Lookup(-327712997 >> 2 ^ -82565402);
            this.linkTelgram.Size = new System.Drawing.Size(86, 13);
            this.linkTelgram.TabIndex = 0;
            this.linkTelgram.TabStop = true;
            this.linkTelgram.Text = Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458037340);
            this.linkTelgram.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTelgram_LinkClicked);
            // 
            // linkWww
            // 
            this.linkWww.AutoSize = true;
            this.linkWww.Font = new System.Drawing.Font(Resources2.StringTable.Lookup(961115649 ^ 961116743), 8.25F);
            this.linkWww.Location = new System.Drawing.Point(260, 167);
            this.linkWww.Name = Resources2.StringTable.Lookup(unchecked(393959177 - -1621719892) ^ 2016226055);
            this.linkWww.Size = new System.Drawing.Size(81, 13);
            this.linkWww.TabIndex = 1;
            this.linkWww.TabStop = true;
            this.linkWww.Text = Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080947078);
            this.linkWww.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWww_LinkClicked);
            // 
            // picTetris
            // 
            this.picTetris.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picTetris.Image = global::MiviZo.Properties.Resources.EasyTetris_64;
            this.picTetris.Location = new System.Drawing.Point(71, 90);
            this.picTetris.Name = Resources2.StringTable.Lookup(-1545971126 ^ -1546411068);
            this.picTetris.Size = new System.Drawing.Size(64, 64);
            this.picTetris.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picTetris.TabIndex = 17;
            this.picTetris.TabStop = false;
            this.picTetris.Click += new System.EventHandler(this.picTetris_Click);
            // 
            // picGame2048
            // 
            this.picGame2048.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picGame2048.Image = global::MiviZo.Properties.Resources.Easy2048_64;
            this.picGame2048.Location = new System.Drawing.Point(268, 90);
            this.picGame2048.Name = Resources2.StringTable.Lookup(964503126 ^ 963960818);
            this.picGame2048.Size = new System.Drawing.Size(64, 64);
            this.picGame2048.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picGame2048.TabIndex = 18;
            this.picGame2048.TabStop = false;
            this.picGame2048.Click += new System.EventHandler(this.picGame2048_Click);
            // 
            // GameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 270);
            this.Controls.Add(this.linkTelgram);
            this.Controls.Add(this.linkWww);
            this.Controls.Add(this.picTetris);
            this.Controls.Add(this.picGame2048);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lnkTarikh);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18843218);
            this.Text = Resources2.StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241568551);
            this.Load += new System.EventHandler(this.Tools_Load);
            this.Controls.SetChildIndex(this.lnkTarikh, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblFormName, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblSep, 0);
            this.Controls.SetChildIndex(this.picGame2048, 0);
            this.Controls.SetChildIndex(this.picTetris, 0);
            this.Controls.SetChildIndex(this.linkWww, 0);
            this.Controls.SetChildIndex(this.linkTelgram, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picTetris)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGame2048)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        /// <summary>
        /// The container is disposed only on an explicit dispose and only when it is non-null. The
        /// base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
