/*
 * Shows a login dialog that checks the typed user name and password against rows read over the
 * shared OleDb connection in DatabaseHelper, closing with DialogResult.OK on a match or Cancel on
 * exit. On load, outside local mode, it reads a settings row and may fill both boxes from saved
 * values; in local mode it clears them and hides the connection and recovery buttons. A match also
 * fills User.CurrentUser and, for two software kinds, sets ClubConfiguration option flags from the
 * same row. The recovery button starts a worker thread that reads the stored name and e-mail and
 * asks one web service, then a second if the first throws.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using App.Config;
using App.Database;
using App.Helpers;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using StringTable = Resources2.StringTable;

namespace MiviZo
{
    /// <summary>
    /// Derives from LocalProForm, whose btnClose, lblFormName and lblSep controls
    /// InitializeComponent also styles and stacks.
    /// </summary>
    public class LoginForm : LocalProForm
    {
        #region Variables
        /// <summary>
        /// Container that owns ValidatorExtender; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel pnlBottom;
        private Button btnLogin;
        private Button btnForgotPassword;
        private Button btnConnectionSetting;
        private Button btnExit;
        private EasyToolTip ToolTip;
        /// <summary>
        /// Marks both text boxes as required; btnLogin_Click stops unless Validate succeeds, and
        /// its ValidatePro event is handled by ValidatorExtender_ValidateError.
        /// </summary>
        private ValidatorExtender ValidatorExtender;
        private Panel pnlTop;
        private PictureBox pbxApp;
        private TextBox txtPassword;
        private TextBox txtUsername;
        private Label lblRequestPassword;
        private Label lblRequestUsername;
        protected Label lblSep2;
        private Label lblDemo;

        #endregion

        #region Window
        /// <summary>
        /// InitializeComponent must run first so pbxApp exists before its image is set; the title
        /// joins a string-table prefix with ClubConfiguration.SettingText03.
        /// </summary>
        public LoginForm()
        {
            InitializeComponent();
            pbxApp.Image = ClubConfiguration.ClubLogo;
            Text = StringTable.Lookup(746483386 ^ 746045480) + ClubConfiguration.SettingText03;
            Init();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception here, such as indexing an empty font family list, is swallowed and
                // the designer fonts stay.
                lblFormName.Font = new Font(Utils.PfcYekanEn.Families[0], ClubConfiguration.ItemSpacing);
                ToolTip.Font = btnExit.Font = btnForgotPassword.Font = btnLogin.Font = new Font(Utils.PfcYekanEn.Families[0], 12, FontStyle.Regular);
            }
            catch { }

            if (!DatabaseHelper.IsLocalMode)
            {
                // The shared connection is opened and closed within this branch, the same
                // open-read-close pattern the other handlers use.
                DatabaseHelper.MainConnection.Open();
                string strSQL = StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1388729379);
                OleDbCommand strOleDBcmd = new OleDbCommand(strSQL, DatabaseHelper.MainConnection);
                OleDbDataReader dR = strOleDBcmd.ExecuteReader();
                // Stays true when the first query returns no rows, in which case the designer text
                // in both boxes is kept as is.
                bool loadSavedLoginInf = true;
                if (dR.HasRows)
                {
                    dR.Read();
                    // If either column differs from its expected string, both boxes are cleared
                    // and the saved-credentials query below runs.
                    if (dR[StringTable.Lookup(1783396402 ^ 1783217558)].ToString() != StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158728495) || dR[StringTable.Lookup(-438520386 ^ -438744456)].ToString() != StringTable.Lookup(1981910893 ^ -457746420 ^ -1835042709))
                    {
                        txtUsername.Text = txtPassword.Text = "";
                        loadSavedLoginInf = false;
                    }
                }
                dR.Close();
                if (!loadSavedLoginInf)
                {
                    // Reads one row whose two boolean columns decide whether each box gets its
                    // stored value; a false flag leaves that box empty from the clear above.
                    strSQL = StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005159604);
                    strOleDBcmd = new OleDbCommand(strSQL, DatabaseHelper.MainConnection);
                    dR = strOleDBcmd.ExecuteReader();
                    dR.Read();
                    if ((bool)dR[StringTable.Lookup(1147614120 ^ 1147220918)])
                        txtUsername.Text = dR[StringTable.Lookup((1275228544 << 4) ^ -1071456860)].ToString();
                    if ((bool)dR[StringTable.Lookup((-1568227802 >> 6) ^ -24372542)])
                        txtPassword.Text = dR[StringTable.Lookup((1924645028 << 4) ^ 729412998)].ToString();
                }
                DatabaseHelper.MainConnection.Close();
            }
            else
            {
                // Local mode never reads saved values, so both boxes start blank.
                txtUsername.Text = txtPassword.Text = "";
            }

            if (DatabaseHelper.IsLocalMode)
            {
                btnConnectionSetting.Visible = btnConnectionSetting.Enabled = false;
                btnForgotPassword.Visible = btnForgotPassword.Enabled = false;
                lblDemo.Visible = true;
            }
        }
        
        /// <summary>
        /// Validation runs first; then rows are scanned and the first whose user name and password
        /// columns both equal the box text exactly, with ordinal case-sensitive comparison and no
        /// trimming, is taken.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (!ValidatorExtender.Validate())
                return;

            bool logined = false;
            DatabaseHelper.MainConnection.Open();
            string strSQL = StringTable.Lookup(-1157458670 ^ -1157140790);
            // Local mode uses a different query, but the columns read below are the same either
            // way.
            if (DatabaseHelper.IsLocalMode)
                strSQL = StringTable.Lookup(~1792198824 ^ -1792763687);
            OleDbCommand strOleDBcmd = new OleDbCommand(strSQL, DatabaseHelper.MainConnection);
            OleDbDataReader dR = strOleDBcmd.ExecuteReader();
            while (dR.Read())
            {
                if (dR[StringTable.Lookup((-492062120 >> 4) ^ -30441983)].ToString() == txtUsername.Text &&
                    dR[StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1590696949)].ToString() == txtPassword.Text)
                {
                    logined = true;
                    // The cast needs that column to hold a boxed int; any other type throws
                    // InvalidCastException.
                    User.CurrentUser.ID = (int)dR[StringTable.Lookup(896373834 ^ 896430588)];
                    User.CurrentUser.UserName = dR[StringTable.Lookup(~1022621565 ^ -1022767834)].ToString();
                    User.CurrentUser.FirstName = dR[StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458300094)].ToString();
                    User.CurrentUser.LastName = dR[StringTable.Lookup((-183091928 >> 3) ^ -22595499)].ToString();
                    // Option flags are examined only for Rollcall and SalaryPlus, and this method
                    // only ever sets them to true.
                    if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Rollcall || ClubConfiguration.SelectedSoftware == Constants.Softwares.SalaryPlus)
                    {
                        // Matching here does not end the checks, so the later columns can still
                        // add flags.
                        if (dR[StringTable.Lookup((1924645028 << 4) ^ 729331270)].ToString() == StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373892283))
                            ClubConfiguration.IsOptionOne = true;
                        if (dR[StringTable.Lookup(-1292197393 ^ -1291895829)].ToString() == StringTable.Lookup((-492062120 >> 4) ^ -30756543))
                        {
                            ClubConfiguration.IsOptionTwo = true;
                            break;
                        }
                        if (dR[StringTable.Lookup((-492062120 >> 4) ^ -30465631)].ToString() == StringTable.Lookup(~1792198824 ^ -1792197141))
                        {
                            ClubConfiguration.IsOptionThree = true;
                            break;
                        }
                        // Sets both flags at once; reached only when neither earlier check broke
                        // out of the loop.
                        if (dR[StringTable.Lookup(1508667372 ^ 1508505064)].ToString() == StringTable.Lookup((-849624218 << 6) ^ 1458623412))
                        {
                            ClubConfiguration.IsOptionTwo = true;
                            ClubConfiguration.IsOptionThree = true;
                            break;
                        }
                    }
                    // Ends the scan after the first matching row even when no option column
                    // matched.
                    break;
                }
            }
            // Reader and connection are closed before any dialog result, so later handlers can
            // open the connection again.
            dR.Close();
            DatabaseHelper.MainConnection.Close();

            if (logined)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // On failure an error box is shown and, outside local mode, the recovery button
            // becomes visible and enabled.
            MessageBoxFa.Show(StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591497779), StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118946908), ValdaLor.Controls.MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);

            if (!DatabaseHelper.IsLocalMode)
                btnForgotPassword.Visible = btnForgotPassword.Enabled = true;
        }
        /// <summary>
        /// Calls ForgotSoftwarePassword on the service chosen by server, 1 or 2; any other value
        /// sends nothing, leaves b false and still shows the failure message. Exceptions from the
        /// service call reach the caller, which uses them to move to the next server.
        /// </summary>
        private bool RequestPasswordRecovery(int server, string UserName, string eMail)
        {
            bool b = false;
            if (server == 1)
            {
                JalleNex.ir.valdalor.product.WebService sa = new JalleNex.ir.valdalor.product.WebService();
                b = sa.ForgotSoftwarePassword(StringTable.Lookup((-259600274 << 6) ^ 566078420), ClubConfiguration.SettingText02, Licensing2.ApiCredentials.ProductName, UserName, eMail);
            }
            else if (server == 2)
            {
                JalleNex.ir.valdalors.WebService sa = new JalleNex.ir.valdalors.WebService();
                b = sa.ForgotSoftwarePassword(StringTable.Lookup(1760833562 ^ 1761443918), ClubConfiguration.SettingText02, Licensing2.ApiCredentials.ProductName, UserName, eMail);
            }
            if (b)
            {
                MessageBoxFa.Show(StringTable.Lookup((-849624218 << 6) ^ 1459186154), StringTable.Lookup(651865786 ^ 651863678));
                // This method is called from the worker thread started by btnForgotPassword_Click.
                FormHelper.SetEnabled(btnForgotPassword, false);
            }
            else
            {
                MessageBoxFa.Show(StringTable.Lookup(585647274 ^ 585233834), StringTable.Lookup(929713610 ^ 929711374));
            }
            return b;
        }
        private void btnForgotPassword_Click(object sender, EventArgs e)
        {
            // Each click starts a separate thread for the lookup and web calls.
            Thread fp = new Thread(new ThreadStart(SendForgotPassword));
            fp.Start();
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Matches the DialogResult the designer already gives btnExit; Close is then called
            // explicitly.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void btnConnectionSetting_Click(object sender, EventArgs e)
        {
            // Tooltip sits at the button's centre for 5000 ms; with the designer size 49×45,
            // integer division gives the point (24, 22).
            Point p = new Point(btnConnectionSetting.Width / 2, btnConnectionSetting.Height / 2);
            ToolTip.Show(StringTable.Lookup(~1792198824 ^ -1792768315), btnConnectionSetting, p, 5000);
        }
        /// <summary>
        /// Picks the box by control name, turns off the extender's default handling and fails only
        /// when the trimmed text is empty, so a box holding just spaces fails; other controls keep
        /// their default handling.
        /// </summary>
        private void ValidatorExtender_ValidateError(object Sender, ValidateProEventArgs e)
        {
            if (e.Control.Name == StringTable.Lookup(285853393 ^ 285836711))
            {
                e.PerformDefault = false;
                if (txtUsername.Text.Trim() == "")
                {
                    // Outside local mode an empty field also reveals the recovery button, as a
                    // failed login does.
                    e.ErrorString = StringTable.Lookup(1396360715 ^ 1395881975);
                    e.ValidateOK = false;
                    if (!DatabaseHelper.IsLocalMode)
                        btnForgotPassword.Visible = btnForgotPassword.Enabled = true;
                    return;
                }
            }
            else if (e.Control.Name == StringTable.Lookup(896373834 ^ 896390866))
            {
                e.PerformDefault = false;
                if (txtPassword.Text.Trim() == "")
                {
                    e.ErrorString = StringTable.Lookup(1978091090 ^ 1978595246);
                    e.ValidateOK = false;
                    if (!DatabaseHelper.IsLocalMode)
                        btnForgotPassword.Visible = btnForgotPassword.Enabled = true;
                }
            }
        }

        #region Designer Generated Code
        
        /// <summary>
        /// Releases the component container before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout; txtUsername and txtPassword start with preset text that LoginForm_Load
        /// may keep, replace or clear.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnForgotPassword = new System.Windows.Forms.Button();
            this.btnConnectionSetting = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.ToolTip = new ValdaLor.Controls.EasyToolTip();
            this.ValidatorExtender = new ValdaLor.Controls.ValidatorExtender(this.components);
            this.ValidatorExtender.ValidatePro += new System.EventHandler<ValdaLor.Controls.ValidateProEventArgs>(this.ValidatorExtender_ValidateError);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblSep2 = new System.Windows.Forms.Label();
            this.pbxApp = new System.Windows.Forms.PictureBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblDemo = new System.Windows.Forms.Label();
            this.lblRequestPassword = new System.Windows.Forms.Label();
            this.lblRequestUsername = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxApp)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.TabIndex = 2;
            // 
            // lblFormName
            // 
            this.lblFormName.BackColor = System.Drawing.SystemColors.Control;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlBottom.Controls.Add(this.btnConnectionSetting);
            this.pnlBottom.Controls.Add(this.btnForgotPassword);
            this.pnlBottom.Controls.Add(this.btnLogin);
            this.pnlBottom.Controls.Add(this.btnExit);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 195);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(400, 55);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnConnectionSetting
            // 
            this.btnConnectionSetting.BackgroundImage = global::MiviZo.Properties.Resources.InfoBlue_16;
            this.btnConnectionSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnConnectionSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConnectionSetting.FlatAppearance.BorderSize = 0;
            this.btnConnectionSetting.Location = new System.Drawing.Point(345, 5);
            this.btnConnectionSetting.Name = "btnConnectionSetting";
            this.btnConnectionSetting.Size = new System.Drawing.Size(49, 45);
            this.btnConnectionSetting.TabIndex = 3;
            this.btnConnectionSetting.UseVisualStyleBackColor = false;
            this.btnConnectionSetting.Click += new System.EventHandler(this.btnConnectionSetting_Click);
            // 
            // btnForgotPassword
            // 
            this.btnForgotPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnForgotPassword.Enabled = false;
            this.btnForgotPassword.FlatAppearance.BorderSize = 0;
            this.btnForgotPassword.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForgotPassword.Location = new System.Drawing.Point(204, 5);
            this.btnForgotPassword.Name = "btnForgotPassword";
            this.btnForgotPassword.Size = new System.Drawing.Size(135, 45);
            this.btnForgotPassword.TabIndex = 2;
            this.btnForgotPassword.Text = "Forgot Password";
            this.btnForgotPassword.UseVisualStyleBackColor = false;
            this.btnForgotPassword.Visible = false;
            this.btnForgotPassword.Click += new System.EventHandler(this.btnForgotPassword_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular);
            this.btnLogin.ForeColor = System.Drawing.Color.Black;
            this.btnLogin.Location = new System.Drawing.Point(103, 5);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(95, 45);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "&Options";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnExit
            // 
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular);
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(7, 5);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 45);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "&Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // ToolTip
            // 
            this.ToolTip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ToolTip.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ToolTip.OwnerDraw = true;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTop.Controls.Add(this.lblSep2);
            this.pnlTop.Controls.Add(this.pbxApp);
            this.pnlTop.Controls.Add(this.txtPassword);
            this.pnlTop.Controls.Add(this.txtUsername);
            this.pnlTop.Controls.Add(this.lblDemo);
            this.pnlTop.Controls.Add(this.lblRequestPassword);
            this.pnlTop.Controls.Add(this.lblRequestUsername);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 50);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(400, 145);
            this.pnlTop.TabIndex = 0;
            // 
            // lblSep2
            // 
            this.lblSep2.BackColor = System.Drawing.Color.DarkGray;
            this.lblSep2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSep2.Location = new System.Drawing.Point(0, 0);
            this.lblSep2.Name = "lblSep2";
            this.lblSep2.Size = new System.Drawing.Size(400, 1);
            this.lblSep2.TabIndex = 14;
            // 
            // pbxApp
            // 
            this.pbxApp.Location = new System.Drawing.Point(273, 43);
            this.pbxApp.Name = "pbxApp";
            this.pbxApp.Size = new System.Drawing.Size(64, 64);
            this.pbxApp.TabIndex = 13;
            this.pbxApp.TabStop = false;
            // 
            // txtPassword
            // 
            this.txtPassword.AccessibleName = "منطقه رمزورود مربی";
            this.txtPassword.Location = new System.Drawing.Point(63, 78);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(134, 21);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.Text = "123456";
            // 
            // txtUsername
            // 
            this.txtUsername.AccessibleName = "منطقه کد کاربری مربی";
            this.txtUsername.Location = new System.Drawing.Point(63, 51);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(134, 21);
            this.txtUsername.TabIndex = 1;
            this.txtUsername.Text = "424";
            this.ValidatorExtender.SetRequired(this.txtUsername, true);
            this.ValidatorExtender.SetRequired(this.txtPassword, true);
            // 
            // lblDemo
            // 
            this.lblDemo.AutoSize = true;
            this.lblDemo.ForeColor = System.Drawing.Color.Blue;
            this.lblDemo.Location = new System.Drawing.Point(89, 112);
            this.lblDemo.Name = "lblDemo";
            this.lblDemo.Size = new System.Drawing.Size(111, 13);
            this.lblDemo.TabIndex = 2;
            this.lblDemo.Text = "نسخه معرفی با پشتیبانی";
            this.lblDemo.Visible = false;
            // 
            // lblRequestPassword
            // 
            this.lblRequestPassword.AutoSize = true;
            this.lblRequestPassword.Location = new System.Drawing.Point(200, 81);
            this.lblRequestPassword.Name = "lblRequestPassword";
            this.lblRequestPassword.Size = new System.Drawing.Size(49, 13);
            this.lblRequestPassword.TabIndex = 2;
            this.lblRequestPassword.Text = "رمز ورود";
            // 
            // lblRequestUsername
            // 
            this.lblRequestUsername.AutoSize = true;
            this.lblRequestUsername.Location = new System.Drawing.Point(200, 54);
            this.lblRequestUsername.Name = "lblRequestUsername";
            this.lblRequestUsername.Size = new System.Drawing.Size(57, 13);
            this.lblRequestUsername.TabIndex = 0;
            this.lblRequestUsername.Text = "کد کاربری";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowInTaskbar = true;
            this.Text = "Security Panel";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.lblFormName, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblSep, 0);
            this.Controls.SetChildIndex(this.pnlTop, 0);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxApp)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs on the worker thread: reads the first row of the user query for the name and
        /// e-mail, tries server 1, falls back to server 2 on an exception, and if that also throws
        /// shows one of two messages chosen by an internet check. A false return from server 1 is
        /// not an exception, so server 2 is not tried then.
        /// </summary>
        private void SendForgotPassword()
        {
            DatabaseHelper.MainConnection.Open();
            string user = StringTable.Lookup(-428451128 ^ -428629744);
            OleDbCommand cmdU = new OleDbCommand(user, DatabaseHelper.MainConnection);
            OleDbDataReader drU = cmdU.ExecuteReader();
            drU.Read();
            string UserName = drU[StringTable.Lookup(1996865144 ^ 1996520412)].ToString();
            string eMail = drU[StringTable.Lookup((-349265428 >> 1) ^ -174936272)].ToString();
            drU.Close();
            DatabaseHelper.MainConnection.Close();
            try { RequestPasswordRecovery(1, UserName, eMail); }
            catch
            {
                try { RequestPasswordRecovery(2, UserName, eMail); }
                catch
                {
                    // Chooses which error text to show, depending on whether the machine can reach
                    // the internet.
                    bool iinet = ValdaLor.Code.Utils.IsConnectedtoInternet();
                    MessageBoxFa.Show(iinet ? StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241582409) : StringTable.Lookup(1994105257 ^ 1994122293), StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710912351), ValdaLor.Controls.MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                }
            }
        }
        #endregion
    }
}
