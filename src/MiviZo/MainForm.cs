/*
 * Runs the main MDI window that hosts the program's child forms. On load it applies the display
 * settings (font, toolbar icons and background), fills the status bar with the date, the current
 * user, today's holiday and the license days left, and then hides the menu, toolbar and
 * context-menu entries that the current user's access rows deny. Utils.OpenConnection opens the
 * shared DatabaseHelper.MainConnection partway through the load, and the load closes it again.
 * DisplayHoliday and ControlAccessForOnlyAdministrator read through that connection, so they must
 * run between those two calls. When the window closes, it runs the automatic and web backups and
 * lets the user cancel the close if either one fails.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;
using ValdaLor.Forms;
using MiviZo.Properties;
using ValdaLor.Controls;
using ValdaLor.Code;
using ValdaLor.Classes;
using MiviZo.Tools;
using System.Media;
using System.Drawing;
using MiviZo.About;
using Newtonsoft.Json;
using ValdaLor.AnalogClock;
using App.Database;
using App.Licensing;
using App.Config;
using Formatting;


namespace MiviZo
{
    public partial class MainForm : LocalForm
    {
        /// <summary>
        /// SetBackground assigns this when it finds the MdiClient among the form's controls.
        /// MainFormLoad uses it right after SetBackground to attach the context menu, and
        /// OnMdiTabAdded clears that menu again. If no MdiClient is found, it stays null.
        /// </summary>
        MdiClient client;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem fileMenu2;
        private System.Windows.Forms.ToolStripMenuItem recordsMenu;
        private System.Windows.Forms.ToolStripMenuItem clientsMenu;
        private System.Windows.Forms.ToolStripMenuItem appointmentsMenu;
        private System.Windows.Forms.ToolStripMenuItem billingMenu;
        private System.Windows.Forms.ToolStripMenuItem servicesMenu;
        private System.Windows.Forms.ToolStripMenuItem reportsMenu;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem optionsMenu;
        private System.Windows.Forms.ToolStripMenuItem backupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStrip mainToolbar;
        private System.Windows.Forms.ToolStripButton clientsToolButton;
        private System.Windows.Forms.ToolStripMenuItem logoutMenuItem;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel userStatusLabel;
        private System.Windows.Forms.ToolStripButton backupToolButton;
        private ValdaLor.MdiTabStrip.MdiTabStrip mdiTabStrip;
        private System.Windows.Forms.ToolStripMenuItem accountsMenu;
        private System.Windows.Forms.ToolStripMenuItem paymentsMenu;
        private System.Windows.Forms.ToolStripMenuItem staffMenu;
        private System.Windows.Forms.ToolStripMenuItem scheduleMenu;
        private System.Windows.Forms.ToolStripMenuItem stockMenu;
        private System.Windows.Forms.ToolStripMenuItem invoicesMenu;
        private System.Windows.Forms.ToolStripMenuItem expensesMenu;
        private System.Windows.Forms.ToolStripMenuItem suppliersMenu;
        private System.Windows.Forms.ToolStripMenuItem remindersMenu;
        private System.Windows.Forms.ToolStripMenuItem calendarMenu;
        private System.Windows.Forms.ToolStripMenuItem notesMenu;
        private System.Windows.Forms.ToolStripMenuItem messagesMenu;
        private System.Windows.Forms.ToolStripMenuItem membershipMenu;
        private System.Windows.Forms.ToolStripMenuItem promotionsMenu;
        private System.Windows.Forms.ToolStripMenuItem discountsMenu;
        private System.Windows.Forms.ToolStripMenuItem loyaltyMenu;
        private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel licenseStatusLabel;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ToolStripMenuItem updateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkMenuItem;
        /// <summary>
        /// This is the only public control field. ControlAccessForOnlyAdministrator walks its
        /// top-level items by position, so reordering them changes the tags it assigns.
        /// </summary>
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripButton reportsToolButton;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adminMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rolesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem permissionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auditMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
        private System.Windows.Forms.ToolStripButton printToolButton;
        private System.Windows.Forms.ToolStripButton workToolButton;
        private System.Windows.Forms.ToolStripButton servicesToolButton;
        private System.Windows.Forms.ToolStripButton helpToolButton;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem docsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem profileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagnosticsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripButton activationToolButton;
        private System.Windows.Forms.ToolStripMenuItem dailyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem closeAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel holidayStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel dateStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel timeStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem notifyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remindMenuItem;
        private System.Windows.Forms.ContextMenuStrip mdiContextMenu;
        private System.Windows.Forms.ToolStripMenuItem openTrayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeTrayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreMenuItem;
        private System.Windows.Forms.ToolStripMenuItem archiveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purgeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hashMenuItem;
        private System.Windows.Forms.ToolStripMenuItem maintenanceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDataMenuItem;
        private System.Windows.Forms.ToolStripButton ticketToolButton;
        private System.Windows.Forms.ToolStripMenuItem mailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem faxMenuItem;
        private System.Windows.Forms.ToolStripMenuItem letterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem templateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem developerMenuItem;
        private System.Windows.Forms.ContextMenuStrip gridMenu;
        private System.Windows.Forms.ToolStripMenuItem sortMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem columnsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printGridMenuItem;
        private System.Windows.Forms.ToolStripButton gridToolButton;
        private System.Windows.Forms.ToolStripMenuItem exportGridMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        /// <summary>
        /// Shown only in local mode, together with the hiding of the admin, backup, SQL and cascade
        /// entries.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel holidayNoticeLabel;
        private System.Windows.Forms.ToolStripMenuItem undoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
        private ValdaLor.AnalogClock.Clock analogClock;
        private System.Windows.Forms.ToolStripStatusLabel clockStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem tipsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shortcutsMenuItem;


        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters here. SetBackground must run before the client's context menu is set,
        /// because it assigns client. Every database read sits between Utils.OpenConnection and the
        /// MainConnection.Close call.
        /// </summary>
        private void MainFormLoad(object sender, EventArgs e)
        {

            this.Text = ClubConfiguration.SettingText03;
            this.analogClock.UtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            SetSoftwareFont();
            SetToolbarImageSize();
            SetBackground();
            this.client.ContextMenuStrip = this.mdiContextMenu;
            // Unlike ChangeDate, which replaces the label text, this appends the Persian and
            // Gregorian dates to whatever text the designer gave the label.
            this.dateStatusLabel.Text += DateFormatter.ToPersianDate(DateTime.Today) + " هجري شمسي " + "     ميلادي " + DateFormatter.ToEnglishDate(DateTime.Today);
            RefreshUserLabel();
            // Local mode shows the notice label and hides and disables the admin, backup, SQL and
            // cascade entries before the access rules run.
            if (DatabaseHelper.IsLocalMode)
            {
                holidayNoticeLabel.Visible = true;
                adminMenuItem.Visible = adminMenuItem.Enabled = false;
                backupToolButton.Visible = backupToolButton.Enabled = false;
                backupMenuItem.Visible = backupMenuItem.Enabled = false;
                sqlMenuItem.Visible = sqlMenuItem.Enabled = false;
                cascadeMenuItem.Visible = cascadeMenuItem.Enabled = false;
            }
            Utils.OpenConnection();

            DisplayHoliday();
            DisplayLicenceTime();
            ControlAccessForOnlyAdministrator();
            // The reminder, version and license results are all gathered while the connection is
            // still open. They are acted on only after it closes.
            bool reminder =Reminder.HasReminder();
            bool newVersion = DatabaseHelper.CheckAndUpdateVersion();
            int backup = DatabaseHelper.CheckLicenseExpiry();
            // The update check runs only when the configuration is initialized, and any exception
            // it throws is ignored. Otherwise the update menu item is hidden.
            if(ClubConfiguration.IsInitialized)
                try { Utils.CheckUpdates(); } catch { }
            else
                updateMenuItem.Visible = false;
            DatabaseHelper.MainConnection.Close();
            LockReminderForm(reminder);
            // When CheckAndUpdateVersion reports a new version, the history form opens as a
            // non-modal MDI child of this window.
            if (newVersion)
            {
                About.HistoryForm form = new About.HistoryForm();
                form.MdiParent = this;
                form.Show();
            }
            // The value returned by CheckLicenseExpiry picks one of three paths. A positive value
            // opens CheckBackupForm as a modal dialog, -1 creates a LoginSoftware backup directly,
            // and 0 or any other negative value does nothing.
            if (backup > 0)
            {
                Backup.CheckBackupForm form = new Backup.CheckBackupForm();
                form.ShowDialog();
            }
            else if (backup == -1)
                DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.LoginSoftware);

            // The hash check runs last, and any exception it throws is discarded, so the load
            // never fails at this step.
            try { SystemHash.CheckHash(); } catch { }
        }

        /// <summary>
        /// Public so that callers can refresh the label to today's date. It replaces the whole
        /// text, so any designer prefix kept by MainFormLoad is dropped.
        /// </summary>
        public void ChangeDate()
        {
            this.dateStatusLabel.Text = DateFormatter.ToPersianDate(DateTime.Today) + " هجري شمسي " + "     ميلادي " + DateFormatter.ToEnglishDate(DateTime.Today);
        }

        public void SetSoftwareFont()
        {
            // The chained assignment gives the toolbar, the menu strip and the status bar the same
            // SoftwareFont object.
            this.mainToolbar.Font = this.menuStrip1.Font = this.statusBar.Font = Utils.DisplayData.SoftwareFont;
        }

        public void SetToolbarImageSize()
        {
            // Both arrays are matched by index to mainToolbar.Items: item i gets image48[i] or
            // image16[i]. Each array holds ten images, so the toolbar may have at most ten items,
            // or the indexing throws.
            Image[] image48 = new Image[]
            {
                Resources.Person_48,
                Resources.Sans_48,
                Resources.Sans_48,
                Resources.Time_48,
                Resources.Time_48,
                Resources.Services_48,
                Resources.ReportDown_48,
                Resources.Report_48,
                Resources.Database_48,
                Resources.Pay_48,
            };
            Image[] image16 = new Image[]
            {
                Resources.Person_16,
                Resources.Sans_16,
                Resources.Sans_16,
                Resources.Time_16,
                Resources.Time_16,
                Resources.Services_16,
                Resources.Report_16,
                Resources.Report_16,
                Resources.Database_16,
                Resources.Pay_16
            };
            for (int i = 0; i < this.mainToolbar.Items.Count; i++)
            {
                // A MainToolbarImageSize of 1 selects the 16-pixel images placed beside the text.
                // Any other value selects the 48-pixel images placed above it. For example, with a
                // size of 1, item 0 gets Person_16 with ImageBeforeText.
                if (Utils.DisplayData.MainToolbarImageSize == 1)
                {
                    this.mainToolbar.Items[i].TextImageRelation = TextImageRelation.ImageBeforeText;
                    this.mainToolbar.Items[i].Image = image16[i];
                }
                else
                {
                    this.mainToolbar.Items[i].TextImageRelation = TextImageRelation.ImageAboveText;
                    this.mainToolbar.Items[i].Image = image48[i];
                }
            }
        }

        /// <summary>
        /// Returns false and brings the first MDI child to the front whose Name or Text equals the
        /// given text exactly, using a case-sensitive comparison. It returns true only when no
        /// child matches. For example, if a child has Text "Clients", IsNewText("Clients")
        /// activates it and returns false, so the caller can skip opening a duplicate.
        /// </summary>
        internal bool IsNewText(string text)
        {
            foreach (Form form in this.MdiChildren)
            {
                if (text == form.Name || text == form.Text)
                {
                    form.Activate();
                    return false;
                }
            }
            return true;
        }

        public void RefreshUserLabel()
        {
            // Trim removes the stray space left when the first or last name is empty. If both are
            // empty, only the prefix remains.
            this.userStatusLabel.Text = "كاربر " + (User.CurrentUser.FirstName + " " + User.CurrentUser.LastName).Trim();
        }

        public void SetBackground()
        {
            // Every MdiClient found is stored in client and set to left-to-right layout with the
            // configured background color. If there are several, the last one found wins.
            foreach (Control control in this.Controls)
            {
                if (control is MdiClient)
                {
                    client = (MdiClient)control;
                    ((MdiClient)control).RightToLeft = System.Windows.Forms.RightToLeft.No;
                    ((MdiClient)control).BackColor = Utils.DisplayData.BackgroundColor;
                }
            }
            try
            {
                // The layout index is cast straight to ImageLayout. The image is cleared first, so
                // an index of 0 leaves no picture. Any index above 0 loads the same "1.jpg" from
                // AppDirectory. Any exception, such as a missing or unreadable file, is swallowed,
                // and the form is left without a background image.
                this.BackgroundImageLayout = (ImageLayout)Utils.DisplayData.BackgroundLayoutIndex;
                this.BackgroundImage = null;
                if (Utils.DisplayData.BackgroundIndex > 0)
                {
                    this.BackgroundImage = Image.FromFile(System.IO.Path.Combine(ClubConfiguration.AppDirectory, "1.jpg"));
                }
            }
            catch { }
        }

        public void DisplayHoliday()
        {
            // Reads the distinct holiday names for today's date through MainConnection, which must
            // already be open. Only the first returned row is shown; when there are no rows, the
            // label keeps its existing text.
            string cmdText = "select DISTINCT Name from Holiday where Date=@Today";
            OleDbCommand cmd = new OleDbCommand(cmdText, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue("@Today", DateTime.Today);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                holidayStatusLabel.Text = reader["Name"].ToString();
            }
            reader.Close();
        }

        private void DisplayLicenceTime()
        {
            // Both the expiry date and the current time are turned into tick-based TimeSpans and
            // subtracted. Days truncates toward zero, so an expiry 10.5 days away gives 10.
            TimeSpan endTimeLicence = new TimeSpan(Bootstrapper.LicenseService.ExpiryDate.Ticks);
            TimeSpan remainTime = endTimeLicence.Subtract(new TimeSpan(DateTime.Now.Ticks));
            int remainDay = remainTime.Days;
            // An unlimited license hides the license menu item, the activation button and the
            // status label, whatever the date.
            if (Bootstrapper.LicenseService.Unlimited)
            {
                this.licenseMenuItem.Visible = false;
                this.activationToolButton.Visible = false;
                this.licenseStatusLabel.Visible = false;
            }
            else if (remainDay < 32)
            {
                // Below 32 days the count is shown. An expiry already passed gives a negative
                // count, which is also below 32, so it is shown too. At 32 days or more the label
                // keeps its designer text.
                this.licenseStatusLabel.Text = "تعداد روز باقيمانده از يک ماه ديگر" + remainDay + " روز " + " است";
            }
        }

        private void ControlAccessForOnlyAdministrator()
        {
            // Only the first Items.Count - 6 top-level menus are covered. The cast requires each
            // of those menus, and every entry in their dropdowns, to be a ToolStripMenuItem.
            // Separators are expected as items whose text is "-".
            int n = menuStrip1.Items.Count - 6;
            for (int i = 0; i < n; i++)
            {
                ToolStripMenuItem dropdown = (ToolStripMenuItem)menuStrip1.Items[i];
                for (int j = 0; j < dropdown.DropDownItems.Count; j++)
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)dropdown.DropDownItems[j];
                    // Each non-"-" item gets a 1-based "menu-item" tag. For example, the third
                    // item of the second menu gets "2-3". Access rows are matched against these
                    // tags.
                    if (item.Text != "-")
                        item.Tag = (i + 1).ToString() + "-" + (j + 1).ToString();
                }
            }
            // The user with ID 1 keeps every entry. Any other user first loses the developer,
            // profile and admin items, then each AccessNumber whose AccessMenu is not true hides
            // the matching entries.
            if (User.CurrentUser.ID != 1)
            {
                developerMenuItem.Visible = developerMenuItem.Enabled = false;
                profileMenuItem.Visible = profileMenuItem.Enabled = false;
                adminMenuItem.Visible = adminMenuItem.Enabled = false;
                string cmdText = @"select DISTINCT AccessNumber from _User_Access where AccessMenu <> true AND _UserID=@UserID";
                OleDbCommand cmd = new OleDbCommand(cmdText, DatabaseHelper.MainConnection);
                cmd.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    for (int i = 0; i < n; i++)
                    {
                        ToolStripMenuItem dropdown = (ToolStripMenuItem)menuStrip1.Items[i];
                        for (int j = 0; j < dropdown.DropDownItems.Count; j++)
                        {
                            ToolStripMenuItem item = (ToolStripMenuItem)dropdown.DropDownItems[j];
                            // The Text check comes first, so items with the text "-", which got no
                            // tag above, are skipped before Tag.ToString is called. The break ends
                            // the search only within the current menu, so at most one item per
                            // menu is hidden for each access number.
                            if (item.Text != "-" && item.Tag.ToString() == reader["AccessNumber"].ToString())
                            {
                                item.Visible = false;
                                item.Enabled = false;
                                break;
                            }
                        }
                    }
                    for (int j = 0; j < this.mainToolbar.Items.Count; j++)
                    {
                        // Toolbar and context-menu tags are not assigned here. Every toolbar item
                        // must be a ToolStripButton with a non-null Tag, and every context-menu
                        // item must be a ToolStripMenuItem with a non-null Tag, or the matching
                        // throws. Only the first match in each list is hidden.
                        ToolStripButton tool = (ToolStripButton)this.mainToolbar.Items[j];
                        if (tool.Tag.ToString() == reader["AccessNumber"].ToString())
                        {
                            tool.Visible = false;
                            tool.Enabled = false;
                            break;
                        }
                    }
                    for (int j = 0; j < this.mdiContextMenu.Items.Count; j++)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)this.mdiContextMenu.Items[j];
                        if (item.Tag.ToString() == reader["AccessNumber"].ToString())
                        {
                            item.Visible = false;
                            item.Enabled = false;
                            break;
                        } 
                    }
                }
                reader.Close();
                // After hiding, any covered top-level menu with no enabled non-"-" item is itself
                // hidden. Items disabled for any other reason also count as inactive here.
                for (int i = 0; i < n; i++)
                {
                    ToolStripMenuItem dropdown = (ToolStripMenuItem)menuStrip1.Items[i];
                    bool existActiveItem = false;
                    for (int j = 0; j < dropdown.DropDownItems.Count; j++)
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)dropdown.DropDownItems[j];
                        if (item.Text != "-" && item.Enabled)
                            existActiveItem = true;
                    }
                    if (!existActiveItem)
                        dropdown.Visible = false;
                }
                // The file menu's visibility and enabled state both follow
                // closeAllMenuItem.Enabled.
                fileMenu.Visible = fileMenu.Enabled = closeAllMenuItem.Enabled;
                return;
            }
            
        }

        private void LockReminderForm(bool reminder)
        {
            // When a reminder exists, ReminderListForm is constructed with true and opened as a
            // non-modal MDI child.
            if (reminder)
            {
                ReminderListForm form = new ReminderListForm(true);
                form.MdiParent = this;
                form.Show();
            }
        }

        private void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing skips both backups when Utils.AutoExit is set or in local mode.
            if (Utils.AutoExit)
                return;
            if (DatabaseHelper.IsLocalMode)
                return;
            // A failed automatic backup asks the user, and answering No cancels the close. The web
            // backup below still runs and can ask again. Answering Yes there does not undo a
            // cancel set by this first step.
            if (!DatabaseHelper.RunAutoBackup() && MessageBoxFa.Show("پشتيبان گيري خودکار انجام نشد . " + Environment.NewLine + "آيا مايل به بستن نرم افزار هستيد ؟", "بستن نرم افزار", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.No)
            {
                e.Cancel = true;
            }
            if (!DatabaseHelper.RunWebBackup() && MessageBoxFa.Show("پشتيبان گيري اينترنتي انجام نشد . " + Environment.NewLine + "آيا مايل به بستن نرم افزار هستيد ؟", "بستن نرم افزار", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opening a tab removes the MDI area's context menu and shows the tab strip. This relies
        /// on client having been set by SetBackground.
        /// </summary>
        private void OnMdiTabAdded(object sender, ValdaLor.MdiTabStrip.MdiTabStripTabEventArgs e)
        {
            this.client.ContextMenuStrip = null;
            mdiTabStrip.Visible = true;
        }

    }
}
