/*
 * Restores the program's database from a backup folder the user picks, in one of two ways chosen
 * by chkClientServer. When it is checked, the backup database file must pass CheckDataVersion and
 * CheckUsernameAndPassword. A safety copy of the live data is then made, and each table named in
 * the backup except ActiveKeys is emptied in the live database and refilled from the backup. If
 * any step throws, the safety copy is put back. When it is unchecked, the backup's DramevioDb.mdb
 * and image files are copied over the application's own files. Both paths save the live Info row's
 * registration fields first, write them back afterward and restart the application.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Data;
using App.Config;
using App.Database;

namespace MiviZo.Backup
{
    /// <summary>
    /// Dialog whose restore button runs btnOk_Click. The choice between a table-by-table restore
    /// and a whole-file copy depends on chkClientServer, which RestoreForm_Load shows only for some
    /// software kinds.
    /// </summary>
    public class RestoreForm : ValdaLor.Forms.LocalForm
    {
        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btnSelectDir;
        private Button btnOk;
        private Button btnExitProgram;
        private TextBox txtBackupPath;
        private Label label1;
        private FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Hidden by default and made visible only in RestoreForm_Load. While hidden it stays
        /// unchecked, so btnOk_Click takes the file-copy path.
        /// </summary>
        private CheckBox chkClientServer;

        public RestoreForm()
        {
            InitializeComponent();
        }

        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            // The path is only replaced when the dialog is confirmed, so cancelling keeps whatever
            // was typed before.
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtBackupPath.Text = this.folderBrowserDialog.SelectedPath;
                // Makes the text end with a separator, so a chosen folder such as C:\Backup is
                // shown as C:\Backup\.
                if (this.txtBackupPath.Text[this.txtBackupPath.Text.Length - 1] != Path.DirectorySeparatorChar)
                    this.txtBackupPath.Text += Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Opens the given backup database and reads the first row of its Const table. It returns
        /// true at once when App_User and App_Pass match a fixed pair. Otherwise it shows
        /// RestorePassForm with the stored values and returns true only if that dialog ends with
        /// OK. Any failure to open or read the file shows a message and returns false.
        /// </summary>
        private bool CheckUsernameAndPassword(string filePath)
        {
            string username = "", password = "";

            // The default connection uses SettingText10 as the Jet database password. This is the
            // setting used for the file-copy path, where chkClientServer is unchecked.
            string ConStr = @"provider=" + Program.SqlServer + ";Data Source=" + filePath + ";Persist Security Info=True;Jet OLEDB:Database Password=" + ClubConfiguration.SettingText10;

            if (this.chkClientServer.Checked)
            {
                // For the server database the password comes from BufferText03. When IsLocked is
                // set, it comes from BufferText06, with the connection opened in ReadWrite mode.
                // CheckDataVersion and btnOk_Click build the same two variants.
                ConStr = @"provider=" + Program.SqlServer + ";Data Source=" + filePath + ";Persist Security Info=True;Password=" + ClubConfiguration.BufferText03;

                if (ClubConfiguration.IsLocked)
                    ConStr = @"provider=" + Program.SqlServer + ";Data Source=" + filePath + ";Mode=ReadWrite;Persist Security Info=True;Jet OLEDB:Database Password=" + ClubConfiguration.BufferText06;
            }

            OleDbConnection cn = new OleDbConnection(ConStr);

            try
            {
                cn.Open();

                string str = "Select * From [Const]";
                OleDbCommand cmd = new OleDbCommand(str, cn);
                OleDbDataReader dr = cmd.ExecuteReader();
                // Only the first row is read. The Read result is not checked, so an empty Const
                // table makes the column access below throw, which leads into the catch.
                dr.Read();
                username = dr["App_User"].ToString().Trim();
                password = dr["App_Pass"].ToString().Trim();
                dr.Close();
                cn.Close();
                // The reader and connection are already closed here, so the returned true and the
                // later password prompt both leave no connection open.
                if (username == "<master-user>" && password == "<master-password>")
                    return true;
            }
            catch (Exception x)
            {
                // The exception text decides which of two messages is shown: one when it mentions
                // a password, another for any other failure such as a missing table or column.
                if (x.Message.ToLower().Contains("password"))
                    ValdaLor.Controls.MessageBoxFa.Show("کلمه عبور پايگاه داده اشتباه است", "ورود به نرم افزار");
                else
                    ValdaLor.Controls.MessageBoxFa.Show("نسخه پايگاه داده با نسخه نرم افزار همخوانی ندارد", "ورود به نرم افزار");
                return false;
            }

            // The password dialog gets the backup's own stored credentials, so the user is checked
            // against the backup being restored, not against the running installation.
            RestorePassForm frm = new RestorePassForm(username, password);
            if (frm.ShowDialog() == DialogResult.OK)
                return true;
            return false;
        }

        /// <summary>
        /// Returns true only when the version stored in the backup's Info table equals the running
        /// assembly's version. An older or newer backup, a file that does not open, a missing Info
        /// table or an unparsable version string shows a message and returns false.
        /// </summary>
        private bool CheckDataVersion(string filePath)
        {
            string ConStr = @"provider=" + Program.SqlServer + ";Data Source=" + filePath + ";Persist Security Info=True;Password=" + ClubConfiguration.BufferText03;

            if (ClubConfiguration.IsLocked)
                ConStr = @"provider=" + Program.SqlServer + ";Data Source=" + filePath + ";Mode=ReadWrite;Persist Security Info=True;Jet OLEDB:Database Password=" + ClubConfiguration.BufferText06;

            OleDbConnection cn = new OleDbConnection(ConStr);

            try
            {
                cn.Open();
                string str = "SELECT Version FROM Info";
                OleDbCommand cmd = new OleDbCommand(str, cn);
                // ExecuteScalar returns the first column of the first row. A null result or a
                // non-string value makes the Version constructor or the cast throw, which lands in
                // the catch.
                string version = (string)cmd.ExecuteScalar();
                Version v = new Version(version);
                Version v2 = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                // A negative result means the backup is newer than the program, and a positive one
                // means the program is newer; each case shows its own message.
                if (v2.CompareTo(v) < 0)
                {
                    cn.Close();
                    ValdaLor.Controls.MessageBoxFa.Show("نسخه پايگاه داده جديدتر از نسخه نرم افزار می باشد. جهت بازيابی پايگاه داده لطفا نسخه جديدتری از نرم افزار را نصب کنيد" + Environment.NewLine + "\n" + "نسخه نرم افزار: " + v2.ToString() + Environment.NewLine + "\n" + "نسخه پايگاه داده: " + v.ToString(),
                                                       "ورود به نرم افزار",
                                                       ValdaLor.Controls.MessageBoxFaButtons.OK,
                                                       ValdaLor.Controls.MessageBoxFaIcon.Information);
                    return false;
                }
                else if (v2.CompareTo(v) > 0)
                {
                    cn.Close();
                    ValdaLor.Controls.MessageBoxFa.Show("نسخه پايگاه داده با نسخه نرم افزار همخوانی ندارد و پايانه گرگان در آن نصب نيست، جهت بازيابی پايگاه داده لطفا نسخه قديمی تری از ايزی کلاب را نصب کنيد" + Environment.NewLine + "\n" + "نسخه نرم افزار: " + v2.ToString() + Environment.NewLine + "\n" + "نسخه پايگاه داده: " + v.ToString(),
                                                       "ورود به نرم افزار",
                                                       ValdaLor.Controls.MessageBoxFaButtons.OK,
                                                       ValdaLor.Controls.MessageBoxFaIcon.Information);
                    return false;
                }
            }
            catch
            {
                // The catch returns false for any exception, whether the file fails to open or the
                // version text cannot be parsed. It shows the message without version numbers,
                // because they may never have been read.
                cn.Close();
                ValdaLor.Controls.MessageBoxFa.Show("نسخه پايگاه داده با نسخه نرم افزار همخوانی ندارد و پايانه گرگان در آن نصب نيست، جهت بازيابی پايگاه داده لطفا نسخه قديمی تری از ايزی کلاب را نصب کنيد",
                                                   "ورود به نرم افزار",
                                                   ValdaLor.Controls.MessageBoxFaButtons.OK,
                                                   ValdaLor.Controls.MessageBoxFaIcon.Information);
                return false;
            }
            finally
            {
                cn.Close();
            }

            return true;
        }

        /// <summary>
        /// Runs the restore for the selected folder. Every check (file exists, version,
        /// credentials) returns early with a message before any live data is touched. Only after
        /// they pass is a safety copy made and data overwritten, and a successful restore ends with
        /// RestartApp.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string backupFileName = "";

            if (chkClientServer.Checked)
            {
                // The backup file name is built from configuration: BufferText02 with .mdb
                // normally, or BufferText05 with .accdb when IsLocked is set. It must sit directly
                // inside the chosen folder.
                string filePath = Path.Combine(this.txtBackupPath.Text, ClubConfiguration.BufferText02 + ".mdb");

                if (ClubConfiguration.IsLocked)
                {
                    filePath = Path.Combine(this.txtBackupPath.Text, ClubConfiguration.BufferText05 + ".accdb");
                }

                if (!File.Exists(filePath))
                {
                    ValdaLor.Controls.MessageBoxFa.Show("فايل بانک اطلاعاتی پشتيبان که انتخاب کرده ايد وجود ندارد", "بازيايی");
                    return;
                }

                if (!CheckDataVersion(filePath))
                    return;

                if (!CheckUsernameAndPassword(filePath))
                    return;

                MiviZo.Tools.ProgressForm p = new MiviZo.Tools.ProgressForm();
                // The safety copy is made before any table is emptied. The catch below copies this
                // file back over the application's DramevioDb.mdb if the restore fails partway.
                string localBackupFile = DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.BeforeRestore, "Restore");

                try
                {
                    #region Restore Data

                    ValdaLor.Code.Utils.OpenConnection();
                    // The live Info row's registration fields are read before the tables are
                    // wiped, because the Info table is emptied and refilled from the backup. They
                    // are written back after the copy so the installation keeps its own
                    // registration data.
                    string cmdStr = "SELECT UserName,SerialNo,RenewalDate,Device,Version,LicenseKey,ActivationKey FROM [Info]";
                    OleDbCommand cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    dr.Read();
                    string userName = dr["UserName"].ToString();
                    string serialNo = dr["SerialNo"].ToString();
                    string regDate = dr["RenewalDate"].ToString();
                    string device = dr["Device"].ToString();
                    string version = dr["Version"].ToString();
                    string licenseKey = dr["LicenseKey"].ToString();
                    dr.Close();
                    DatabaseHelper.MainConnection.Close();

                    string ConStr = @"provider=" + Program.SqlServer + ";Data Source=" + filePath + ";Persist Security Info=True;Password=" + ClubConfiguration.BufferText03;

                    if (ClubConfiguration.IsLocked)
                        ConStr = @"provider=" + Program.SqlServer + ";Data Source=" + filePath + ";Mode=ReadWrite;Persist Security Info=True;Jet OLEDB:Database Password=" + ClubConfiguration.BufferText06;

                    OleDbConnection LocalCn = new OleDbConnection(ConStr);

                    // The table list comes from the backup database, so only tables that exist in
                    // the backup are emptied and refilled in the live database.
                    System.Collections.Generic.List<string> tableNames = DatabaseHelper.GetTableNames(LocalCn);

                    // One step is counted for the delete pass, one per copied table and one for
                    // the final Info update. With five tables and no ActiveKeys, the maximum is 7,
                    // and 1 + 5 + 1 = 7 calls to IncreaseProgress fill it.
                    p.ProgressMax = tableNames.Count + 2;

                    p.Show();

                    ValdaLor.Code.Utils.OpenConnection();

                    foreach (string s in tableNames)
                    {
                        // ActiveKeys is skipped both here and in the copy loop, so the live
                        // database keeps its own rows in that table.
                        if (!(s == "ActiveKeys"))
                            DatabaseHelper.ExecuteCommand("DELETE FROM [" + s + "]");
                    }

                    DatabaseHelper.MainConnection.Close();

                    p.IncreaseProgress();

                    OleDbCommand _cmdOleDb = new OleDbCommand();
                    _cmdOleDb.Connection = LocalCn;

                    OleDbCommand _cmdOleDb_d = new OleDbCommand();
                    _cmdOleDb_d.Connection = DatabaseHelper.MainConnection;

                    LocalCn.Open();
                    ValdaLor.Code.Utils.OpenConnection();
                    // Both connections stay open for the whole loop. Each table is read from the
                    // backup into a DataSet and then sent to the live database through an adapter
                    // on the same SELECT text.
                    for (int i = 0; i < tableNames.Count; i++)
                    {
                        if (tableNames[i] != "ActiveKeys")
                        {
                            DataSet dsLocal = new DataSet();

                            string CommandText = @"SELECT * FROM [" + tableNames[i] + "]";
                            _cmdOleDb.CommandText = CommandText;
                            OleDbDataAdapter da = new OleDbDataAdapter(_cmdOleDb);
                            da.Fill(dsLocal);
                            da.Dispose();

                            _cmdOleDb_d.CommandText = CommandText;
                            OleDbDataAdapter da_d = new OleDbDataAdapter(_cmdOleDb_d);

                            // The command builder generates insert (and update) commands for da_d
                            // from its SELECT. Update uses the insert command for rows marked
                            // Added.
                            OleDbCommandBuilder olecb = new OleDbCommandBuilder(da_d);

                            try
                            { da_d.UpdateCommand = olecb.GetUpdateCommand(true); }
                            catch { }

                            foreach (DataRow item in dsLocal.Tables[0].Rows)
                            {
                                // Rows filled by an adapter start as Unchanged, and Update sends
                                // nothing for them. Marking each row Added makes Update insert
                                // every backup row into the now-empty live table.
                                item.SetAdded();
                            }
                            da_d.Update(dsLocal.Tables[0]);

                            da_d.Dispose();

                            p.IncreaseProgress();
                        }
                    }


                    LocalCn.Close();
                    DatabaseHelper.MainConnection.Close();

                    ValdaLor.Code.Utils.OpenConnection();

                    // These updates overwrite the Info row with Id 1 that was copied from the
                    // backup. The registration values saved before the wipe go back into it, one
                    // statement per field, with Device and Version together.
                    cmdStr = "UPDATE [Info] SET UserName=@userName WHERE [Id]=1";
                    cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                    cmd.Parameters.AddWithValue("@userName", userName);
                    cmd.ExecuteNonQuery();

                    cmdStr = "UPDATE [Info] SET SerialNo=@serialNo WHERE [Id]=1";
                    cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                    cmd.Parameters.AddWithValue("@serialNo", serialNo);
                    cmd.ExecuteNonQuery();

                    cmdStr = "UPDATE [Info] SET RenewalDate=@regDate WHERE [Id]=1";
                    cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                    cmd.Parameters.AddWithValue("@regDate", regDate);
                    cmd.ExecuteNonQuery();

                    cmdStr = "UPDATE [Info] SET Device=@device, Version=@version WHERE [Id]=1";
                    cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                    cmd.Parameters.AddWithValue("@device", device);
                    cmd.Parameters.AddWithValue("@version", version);
                    cmd.ExecuteNonQuery();

                    cmdStr = "UPDATE [Info] SET LicenseKey=@licenseKey WHERE [Id]=1";
                    cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                    cmd.Parameters.AddWithValue("@licenseKey", licenseKey);
                    cmd.ExecuteNonQuery();

                    DatabaseHelper.MainConnection.Close();

                    p.IncreaseProgress();
                    p.Close();

                    ValdaLor.Controls.MessageBoxFa.Show("بازيابی بانک اطلاعاتی با موفقيت به پايان رسيد", "بازيابی");

                    // A failure in GetUpdaterStatus is ignored, so the restart below still happens
                    // after a successful restore.
                    try
                    { DatabaseHelper.GetUpdaterStatus(); }
                    catch { }

                    ValdaLor.Code.Utils.RestartApp();
                }
                catch
                {
                    p.IncreaseProgress();
                    p.Close();

                    DatabaseHelper.MainConnection.Close();

                    // Any exception in the restore puts the safety copy back as the application's
                    // DramevioDb.mdb under SettingText05\data. If this copy itself throws, the
                    // exception leaves the handler.
                    File.Copy(localBackupFile, Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb"), true);

                    ValdaLor.Controls.MessageBoxFa.Show("بازيابی بانک اطلاعاتی با شکست مواجه شد، سرويس پشتيبان قبل از عمل بازيابی در پايگاه داده نرم افزار بازگردانده شد", "بازيابی");
                }

                #endregion 
            }
            else
            {

                // The file-copy path expects the backup folder to mirror the application layout,
                // with the database at SettingText05\data\DramevioDb.mdb under the chosen folder.
                string sourceFileNameDIR = Path.Combine(this.txtBackupPath.Text, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb");
                if (!File.Exists(sourceFileNameDIR))
                {
                    ValdaLor.Controls.MessageBoxFa.Show("فايل مورد نظر يافت نشد", "بازيابی");
                    return;
                }
                //چک کردن کلمه عبور
                if (!CheckUsernameAndPassword(sourceFileNameDIR))
                    return;

                try
                {

                    // The registration fields are read from the live file before it is replaced,
                    // because the File.Copy below overwrites the whole database with the backup's.
                    ValdaLor.Code.Utils.OpenConnection();
                    string cmdStr = "SELECT UserName,SerialNo,RenewalDate,Device,Version,LicenseKey,ActivationKey FROM [Info]";
                    OleDbCommand cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    dr.Read();
                    string userName = dr["UserName"].ToString();
                    string serialNo = dr["SerialNo"].ToString();
                    string regDate = dr["RenewalDate"].ToString();
                    string device = dr["Device"].ToString();
                    string version = dr["Version"].ToString();
                    string licenseKey = dr["LicenseKey"].ToString();
                    dr.Close();
                    DatabaseHelper.MainConnection.Close();

                    DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeRestore);


                    backupFileName = Path.Combine(this.txtBackupPath.Text, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb");
                    string localFileName = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb");

                    // The copy overwrites an existing file. It fails if the live database is still
                    // held open, which the catch reports as a failed restore.
                    File.Copy(backupFileName, localFileName, true);


                    //copy images
                    if (ClubConfiguration.SettingText06 != "" && Directory.Exists(Path.Combine(this.txtBackupPath.Text, ClubConfiguration.SettingText06)))
                    {
                        string[] files = Directory.GetFiles(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06));
                        foreach (string item in files)
                        {
                            try
                            { File.Delete(item); }
                            catch { }
                        }

                       ValdaLor.Code.Utils.CopyDirectory(Path.Combine(this.txtBackupPath.Text, ClubConfiguration.SettingText06), Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06));
                    }

                    //copy image slider
                    string imageSlider = Path.Combine(this.txtBackupPath.Text, "Slider");
                    // Only the seven fixed slider file names are copied, into the application
                    // directory itself. Names missing from the backup are skipped, and an error on
                    // one file does not stop the others.
                    if (Directory.Exists(imageSlider))
                    {
                        string[] SliderImagesName = new string[] { "1.jpg", "2.jpg", "3.jpg", "4.jpg", "5.jpg", "login1.jpg", "login2.jpg" };
                        foreach (string item in SliderImagesName)
                        {
                            try
                            {
                                backupFileName = Path.Combine(imageSlider, item);
                                localFileName = Path.Combine(ClubConfiguration.AppDirectory, item);
                                if (File.Exists(backupFileName))
                                    File.Copy(backupFileName, localFileName, true);
                            }
                            catch { }
                        }
                    }


                    ValdaLor.Code.Utils.OpenConnection();
                    bool payamak = false;
                    // For the Salary software group, the query is run only to see whether
                    // PayamakInfo with a Cafeh_Name column exists in the restored file. An
                    // exception leaves payamak false. Either way, the saved Info values are
                    // written back below.
                    if (ClubConfiguration.SelectedSoftwareGroup == ValdaLor.Classes.Constants.SoftwareGroups.Salary)
                    {
                        cmdStr = "Select Cafeh_Name From [PayamakInfo] where Id = 0";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        try
                        {
                            OleDbDataReader dr1 = cmd.ExecuteReader();
                            dr1.Close();
                            payamak = true;
                        }
                        catch
                        {
                            payamak = false;
                        }
                    }

                    if (payamak)
                    {
                        cmdStr = "UPDATE [Info] SET UserName=@userName WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@userName", userName);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET SerialNo=@serialNo WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@serialNo", serialNo);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET RenewalDate=@regDate WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@regDate", regDate);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET Device=@device, Version=@version WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@device", device);
                        cmd.Parameters.AddWithValue("@version", version);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET LicenseKey=@licenseKey WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@licenseKey", licenseKey);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        cmdStr = "UPDATE [Info] SET UserName=@userName WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@userName", userName);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET SerialNo=@serialNo WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@serialNo", serialNo);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET RenewalDate=@regDate WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@regDate", regDate);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET Device=@device, Version=@version WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@device", device);
                        cmd.Parameters.AddWithValue("@version", version);
                        cmd.ExecuteNonQuery();

                        cmdStr = "UPDATE [Info] SET LicenseKey=@licenseKey WHERE [Id]=1";
                        cmd = new OleDbCommand(cmdStr, DatabaseHelper.MainConnection);
                        cmd.Parameters.AddWithValue("@licenseKey", licenseKey);
                        cmd.ExecuteNonQuery();
                    }

                    DatabaseHelper.MainConnection.Close();

                    ValdaLor.Controls.MessageBoxFa.Show("بازيابی بانک اطلاعاتی با موفقيت به پايان رسيد", "بازيابی");

                    ValdaLor.Code.Utils.RestartApp();
                }
                catch
                {
                    // The failure message is shown in English or Persian depending on whether
                    // backupFileName is an English string, as judged by IsEnglishString.
                    if (ValdaLor.Classes.StringTools.IsEnglishString(backupFileName))
                        ValdaLor.Controls.MessageBoxFa.Show("Restore not Complete!", "Restore");
                    else
                        ValdaLor.Controls.MessageBoxFa.Show("بازيابی بانک اطلاعاتی با شکست مواجه شد", "بازيابی");
                }

            }
        }

        /// <summary>
        /// Closing the form performs no restore. btnExitProgram is also the form's CancelButton
        /// with DialogResult Cancel, so Escape has the same effect.
        /// </summary>
        private void btnExitProgram_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RestoreForm_Load(object sender, EventArgs e)
        {
            // The checkbox is shown only for these five software kinds. For every other kind it
            // stays hidden and unchecked, so only the file-copy restore can run.
            if (ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Accounting || ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.AccountingPlus || ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Inventory || ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.AS || ClubConfiguration.SelectedSoftware == ValdaLor.Classes.Constants.Softwares.Guard)
            {
                this.chkClientServer.Visible = true;
                // When IsLocked is set, the checkbox text changes. This matches the IsLocked
                // connection strings and .accdb file name that the server path then uses.
                if (ClubConfiguration.IsLocked)
                    this.chkClientServer.Text = "پايگاه داده مديريت کاربری";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. chkClientServer starts hidden, btnOk is the AcceptButton so Enter
        /// starts the restore, and the button handlers and the Load handler are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkClientServer = new System.Windows.Forms.CheckBox();
            this.txtBackupPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnExitProgram = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkClientServer);
            this.groupBox1.Controls.Add(this.txtBackupPath);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnSelectDir);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 138);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "مسير پشتيبان";
            // 
            // chkClientServer
            // 
            this.chkClientServer.AutoSize = true;
            this.chkClientServer.Location = new System.Drawing.Point(166, 100);
            this.chkClientServer.Name = "chkClientServer";
            this.chkClientServer.Size = new System.Drawing.Size(172, 17);
            this.chkClientServer.TabIndex = 4;
            this.chkClientServer.Text = "پايگاه داده سرور";
            this.chkClientServer.UseVisualStyleBackColor = true;
            this.chkClientServer.Visible = false;
            // 
            // txtBackupPath
            // 
            this.txtBackupPath.AccessibleName = "BackupPath";
            this.txtBackupPath.Location = new System.Drawing.Point(123, 60);
            this.txtBackupPath.Name = "txtBackupPath";
            this.txtBackupPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBackupPath.Size = new System.Drawing.Size(215, 21);
            this.txtBackupPath.TabIndex = 2;
            this.txtBackupPath.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(128, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "مسير پوشه فايل پشتيبان را انتخاب کنيد:";
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Location = new System.Drawing.Point(17, 58);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(100, 23);
            this.btnSelectDir.TabIndex = 3;
            this.btnSelectDir.Text = "انتخاب مسير";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(166, 156);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "بازيابی";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnExitProgram
            // 
            this.btnExitProgram.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExitProgram.Location = new System.Drawing.Point(272, 156);
            this.btnExitProgram.Name = "btnExitProgram";
            this.btnExitProgram.Size = new System.Drawing.Size(100, 23);
            this.btnExitProgram.TabIndex = 2;
            this.btnExitProgram.Text = "انصراف";
            this.btnExitProgram.UseVisualStyleBackColor = true;
            this.btnExitProgram.Click += new System.EventHandler(this.btnExitProgram_Click);
            // 
            // RestoreForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExitProgram;
            this.ClientSize = new System.Drawing.Size(384, 191);
            this.Controls.Add(this.btnExitProgram);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 230);
            this.Name = "RestoreForm";
            this.Text = "بازيابی اطلاعات";
            this.Load += new System.EventHandler(this.RestoreForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
