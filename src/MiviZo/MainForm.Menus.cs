/*
 * Event handlers for the main MDI window's menus, toolbar, status strip and keyboard. Most
 * handlers pass a menu string to Validation and build a form only when it returns true. That form
 * is either shown modally with ShowDialog or attached to this window as an MDI child and shown
 * with Show. A few handlers instead allow only the user whose ID is 1, and others open their form
 * with no check. The remaining handlers toggle the clock and toolbar, reorder the menu strip when
 * its items outgrow the client width, close MDI children, and launch addresses through
 * Process.Start while discarding any exception.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using ValdaLor.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using MiviZo.Tools;
using MiviZo.PersonManage;
using MiviZo.Financial;
using MiviZo.Framework;
using MiviZo.Setting;
using MiviZo.Backup;
using MiviZo.Report;
using MiviZo.About;
using ValdaLor.Code;

namespace MiviZo {
    public partial class MainForm : ValdaLor.Forms.LocalForm {

        /// <summary>
        /// The tab strip is visible only while at least one tab exists. With no tabs it is hidden,
        /// and client gets mdiContextMenu as its context menu.
        /// </summary>
        private void OnMdiTabRemoved(object sender, ValdaLor.MdiTabStrip.MdiTabStripTabEventArgs e) {
            // The context menu is assigned only when the strip becomes empty; this handler does
            // not reset ContextMenuStrip when tabs remain.
            if (mdiTabStrip.Tabs.Count == 0) {
                client.ContextMenuStrip = mdiContextMenu;
                mdiTabStrip.Visible = false;
            }
            else
                mdiTabStrip.Visible = true;
        }

        /// <summary>
        /// Each call inverts analogClock.Visible and sets clockStatusLabel to the opposite arrow:
        /// up_1_16 while the clock is hidden, down_1_16 while it is shown.
        /// </summary>
        private void ToggleClock(object sender, EventArgs e) {
            if (analogClock.Visible) {
                analogClock.Visible = false;
                clockStatusLabel.Image = global::MiviZo.Properties.Resources.up_1_16;
            }
            else {
                analogClock.Visible = true;
                clockStatusLabel.Image = global::MiviZo.Properties.Resources.down_1_16;
            }
        }

        /// <summary>
        /// Process.Start hands the address to the shell. The empty catch discards any exception it
        /// throws, so a failed launch gives the user no feedback.
        /// </summary>
        private void OpenHelpLink(object sender, EventArgs e) {
            try {
                string url = PrjValue.HomeAddress;
                Process.Start(url);
            }
            catch {
            }
        }

        /// <summary>
        /// The arrow mapping is reversed from ToggleClock: down_1_16 while the toolbar is hidden,
        /// up_1_16 while it is shown. The image goes on letterMenuItem, not on a toolbar control.
        /// </summary>
        private void ToggleToolBar(object sender, EventArgs e) {
            if (mainToolbar.Visible) {
                mainToolbar.Visible = false;
                letterMenuItem.Image = global::MiviZo.Properties.Resources.down_1_16;
            }
            else {
                mainToolbar.Visible = true;
                letterMenuItem.Image = global::MiviZo.Properties.Resources.up_1_16;
            }
        }

        /// <summary>
        /// MdiChildren is read again on every pass. Counting down keeps index i valid as closed
        /// children drop out of the array. With three children, i = 2 closes the last one, and i =
        /// 1 is still in range of the shorter array. A child that cancels its close stays open, and
        /// the loop moves on.
        /// </summary>
        private void CloseAllChildren(object sender, EventArgs e) {
            for (int i = this.MdiChildren.Length - 1; i >= 0; i--)
                this.MdiChildren[i].Close();
        }

        /// <summary>
        /// Rebuilds the menu strip layout from the summed widths of every item currently in
        /// menuStrip1. For example, widths 300 + 250 + 200 = 750 against a 700-pixel client
        /// switches to Flow, which wraps items onto rows. A total below the client width uses
        /// StackWithOverflow.
        /// </summary>
        private void ArrangeMenuLayout(object sender, EventArgs e) {
            int w = 0;
            foreach (ToolStripItem tsi in menuStrip1.Items)
                w = w + tsi.Width;

            // The layout in effect before this call is captured so the block below runs only when
            // the style actually switches.
            ToolStripLayoutStyle oldLayout = menuStrip1.LayoutStyle;
            if (w >= this.ClientSize.Width)
                menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            else
                menuStrip1.LayoutStyle = ToolStripLayoutStyle.StackWithOverflow;

            ToolStripLayoutStyle newLayout = menuStrip1.LayoutStyle;

            // On a switch, the last item moves one slot earlier: [A, B, C, D] becomes [A, B, D,
            // C]. Insert at index - 1 needs at least two items in the strip.
            if (oldLayout != newLayout) {
                menuStrip1.LayoutStyle = newLayout;
                int index = menuStrip1.Items.Count - 1;
                ToolStripItem item = menuStrip1.Items[index];
                menuStrip1.Items.RemoveAt(index);
                menuStrip1.Items.Insert(index - 1, item);
            }
            // The four named items are taken out and appended again, so they always end up last in
            // the collection. Their order depends on the layout chosen above.
            menuStrip1.Items.Remove(letterMenuItem);
            menuStrip1.Items.Remove(templateMenuItem);
            menuStrip1.Items.Remove(developerMenuItem);
            menuStrip1.Items.Remove(fileMenu);
            // Under Flow the order is fileMenu, developerMenuItem, templateMenuItem,
            // letterMenuItem. Under StackWithOverflow it is the exact reverse.
            if (menuStrip1.LayoutStyle == ToolStripLayoutStyle.Flow) {
                menuStrip1.Items.Add(fileMenu);
                menuStrip1.Items.Add(developerMenuItem);
                menuStrip1.Items.Add(templateMenuItem);
                menuStrip1.Items.Add(letterMenuItem);
            }
            else {
                menuStrip1.Items.Add(letterMenuItem);
                menuStrip1.Items.Add(templateMenuItem);
                menuStrip1.Items.Add(developerMenuItem);
                menuStrip1.Items.Add(fileMenu);
            }
        }

        /// <summary>
        /// e.Control is true whenever Ctrl is held, so Ctrl+Shift+W also closes the child. With no
        /// active MDI child the key press does nothing.
        /// </summary>
        private void CloseActiveChildOnCtrlW(object sender, KeyEventArgs e) {
            if (e.Control && e.KeyCode == Keys.W) {
                if (ActiveMdiChild != null)
                    ActiveMdiChild.Close();
            }
        }


        /// <summary>
        /// Modal pattern: ShowDialog blocks until the dialog closes. Every click builds a new
        /// AboutForm instance.
        /// </summary>
        private void ShowAboutForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10000)) {
                Form form = new AboutForm();
                form.ShowDialog();
            }
        }


        private void ShowProfileForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10010)) {
                Form form = new ProfileForm();
                form.ShowDialog();
            }
        }

        private void ShowHistoryForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10020)) {
                // MDI pattern: Show returns at once and the form lives inside this window. A new
                // instance is created per click, so repeated clicks open duplicate windows.
                Form form = new HistoryForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowSupportForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10030)) {
                Form form = new CommentListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowValdaLorForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10040)) {
                Form form = new ValdaLorForm();
                form.ShowDialog();
            }
        }

        private void ShowPdfGuide(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10050)) {
                // The menu string is used twice: it gates access in Validation and is passed to
                // PdfForm alongside PrjString.Path. ShowPdfHelp does the same with Menu10060.
                Form form = new PdfForm(PrjString.Path, PrjString.Menu10050) { MdiParent = this };
                form.Show();
            }
        }

        private void ShowPdfHelp(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10060)) {
                Form form = new PdfForm(PrjString.Path, PrjString.Menu10060) { MdiParent = this };
                form.Show();
            }
        }

        /// <summary>
        /// No Validation call. The dialog gets the Extension activation type, the license service
        /// and the local database connection.
        /// </summary>
        private void ShowExtensionActivation(object sender, EventArgs e) {
            var form = new ActivationForm(ValdaLor.EasyLock.ActivationType.Extension, App.Licensing.Bootstrapper.LicenseService, App.Database.DatabaseHelper.LocalConnection);
            form.ShowDialog();
        }

        /// <summary>
        /// Opens UpdateForm modally with no Validation call, passing false to its constructor.
        /// </summary>
        private void ShowUpdateForm(object sender, EventArgs e) {
            var form = new UpdateForm(false);
            form.ShowDialog();
        }

        private void ShowBackupForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10110)) {
                var form = new BackupForm();
                form.ShowDialog();
            }
        }

        private void ShowRestoreForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10120)) {
                var form = new RestoreForm();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Unlike backup and restore, the auto-backup dialog opens with no Validation call.
        /// </summary>
        private void ShowAutoBackupForm(object sender, EventArgs e) {
            var form = new AutoBackupForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Only the user whose ID equals 1 passes. Everyone else gets OnlyAdminErr in an
        /// information box titled with this menu's string, and the method returns before any form
        /// is built.
        /// </summary>
        private void ShowDatabaseOptimise(object sender, EventArgs e) {
            if (User.CurrentUser.ID != 1) {
                MessageBoxFa.Show(PrjString.OnlyAdminErr, PrjString.Menu10140, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            var form = new DatabaseOptimiseForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Same ID-1 check as ShowDatabaseOptimise, with Menu10135 as the message title.
        /// </summary>
        private void ShowDatabaseReset(object sender, EventArgs e) {
            if (User.CurrentUser.ID != 1) {
                MessageBoxFa.Show(PrjString.OnlyAdminErr, PrjString.Menu10135, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            var form = new DatabaseResetForm();
            form.ShowDialog();
        }

        private void ShowWebBackupForm(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10150)) {
                var form = new WebBackupForm();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// ID-1 check again. Unlike the database dialogs, the log report then opens as an MDI child
        /// rather than modally.
        /// </summary>
        private void ShowLogReport(object sender, EventArgs e) {
            if (User.CurrentUser.ID != 1) {
                MessageBoxFa.Show(PrjString.OnlyAdminErr, PrjString.Menu10160, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            Form form = new LogReportForm { MdiParent = this };
            form.Show();
        }

        /// <summary>
        /// Same admin gate and MDI display as ShowLogReport, titled with Menu10170.
        /// </summary>
        private void ShowUserLogReport(object sender, EventArgs e) {
            if (User.CurrentUser.ID != 1) {
                MessageBoxFa.Show(PrjString.OnlyAdminErr, PrjString.Menu10170, MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return;
            }
            Form form = new UserLogReportForm { MdiParent = this };
            form.Show();
        }

        /// <summary>
        /// No Validation or admin check guards this list.
        /// </summary>
        private void ShowTellList(object sender, EventArgs e) {
            Form form = new TellListForm { MdiParent = this };
            form.Show();
        }

        private void ShowReminderList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10190)) {
                // Gated by Menu10190. The list opens as an MDI child, with false passed to its
                // constructor.
                Form form = new ReminderListForm(false) { MdiParent = this };
                form.Show();
            }
        }

        /// <summary>
        /// Opens SMSGroupSendForm modally with no Validation call.
        /// </summary>
        private void ShowSmsGroupSend(object sender, EventArgs e) {
            Form form = new SMSGroupSendForm();
            form.ShowDialog();
        }

        /// <summary>
        /// A fixed address opened the same way as OpenHelpLink, with any launch exception
        /// discarded.
        /// </summary>
        private void OpenWebsite(object sender, EventArgs e) {
            try {
                string url = "http://sms.example/";
                Process.Start(url);
            }
            catch {
            }
        }

        /// <summary>
        /// Opens GameForm modally with no Validation call.
        /// </summary>
        private void ShowGame(object sender, EventArgs e) {
            Form form = new GameForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens PosPriceForm modally with no Validation call.
        /// </summary>
        private void ShowPosPrice(object sender, EventArgs e) {
            Form form = new PosPriceForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens ZamanForm modally with no Validation call.
        /// </summary>
        private void ShowZaman(object sender, EventArgs e) {
            Form form = new ZamanForm();
            form.ShowDialog();
        }

        private void ShowPersonList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10250)) {
                // PersonListForm serves two menus. The string that passes Validation is also
                // passed to its constructor, here Menu10250 and in ShowCoachList Menu10260.
                Form form = new PersonListForm(PrjString.Menu10250) { MdiParent = this };
                form.Show();
            }
        }

        private void ShowCoachList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10260)) {
                Form form = new PersonListForm(PrjString.Menu10260) { MdiParent = this };
                form.Show();
            }
        }

        private void ShowPersonGroupList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10270)) {
                Form form = new PersonGroupListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowSportList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10280)) {
                Form form = new SportListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowClassList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10290)) {
                Form form = new ClassListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowBankList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10300)) {
                Form form = new BankListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowCostTypeList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10310)) {
                Form form = new CostTypeListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowServiceTypeList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10320)) {
                Form form = new ServiceTypeListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowPosList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10330)) {
                Form form = new PosListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowUserList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10340)) {
                Form form = new UserListForm { MdiParent = this };
                form.Show();
            }
        }

        /// <summary>
        /// Opens the password dialog for the logged-in user's own ID, with no Validation call.
        /// </summary>
        private void ShowUserPassword(object sender, EventArgs e) {
            var form = new UserPassForm(User.CurrentUser.ID);
            form.ShowDialog();
        }

        /// <summary>
        /// Delegates entirely to Utils.RestartApp.
        /// </summary>
        private void RestartApplication(object sender, EventArgs e) {
            Utils.RestartApp();
        }

        /// <summary>
        /// Closing the MDI parent makes Windows Forms close each MDI child first, and any child can
        /// cancel the shutdown.
        /// </summary>
        private void ExitApplication(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Opens PersonClassListForm(0, 0) as an MDI child with no Validation call.
        /// </summary>
        private void ShowPersonClassList(object sender, EventArgs e) {
            Form form = new PersonClassListForm(0, 0) { MdiParent = this };
            form.Show();
        }

        private void ShowWorkList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20020)) {
                Form form = new WorkListForm { MdiParent = this };
                form.Show();
            }
        }

        /// <summary>
        /// Gated by Menu20030, this handler opens QuickWorkAddForm as an MDI child.
        /// </summary>
        private void ShowWorkDetailList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20030)) {
                Form form = new QuickWorkAddForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowFormingList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20040)) {
                Form form = new FormingListForm { MdiParent = this };
                form.Show();
            }
        }

        /// <summary>
        /// Opens PersonClassDetailListForm(0, 0) with no Validation call, like ShowPersonClassList.
        /// </summary>
        private void ShowPersonClassDetailList(object sender, EventArgs e) {
            Form form = new PersonClassDetailListForm(0, 0) { MdiParent = this };
            form.Show();
        }

        private void ShowPayList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20060)) {
                Form form = new PayListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowReceiveList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20070)) {
                Form form = new ReceiveListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowCostList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20080)) {
                Form form = new CostListForm { MdiParent = this };
                form.Show();
            }
        }


        private void ShowServiceList(object sender, EventArgs e) {
            // Gated by Menu20089 before the service list opens as an MDI child.
            if (Validation(PrjString.Menu20089)) {
                Form form = new ServiceListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowTransferList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20090)) {
                Form form = new TransferListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowDebtorList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20100)) {
                Form form = new DebtorListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowCreditorList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20110)) {
                Form form = new CreditorListForm { MdiParent = this };
                form.Show();
            }
        }

        private void ShowMainSettings(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20013)) {
                // MainSettingsForm is shared with ShowAdvancedSettings. The MainSettingsFormType
                // argument picks the mode: CustomerSetting here, SMSGateway there, gated by
                // Menu10380.
                Form form = new MainSettingsForm(MainSettingsFormType.CustomerSetting) { MdiParent = this };
                form.Show();
            }
        }

        private void ShowAdvancedSettings(object sender, EventArgs e) {
            if (Validation(PrjString.Menu10380)) {
                Form form = new MainSettingsForm(MainSettingsFormType.SMSGateway) { MdiParent = this };
                form.Show();
            }
        }

        private void ShowHolidayList(object sender, EventArgs e) {
            if (Validation(PrjString.Menu20120)) {
                Form form = new HolidayListForm { MdiParent = this };
                form.Show();
            }
        }

        /// <summary>
        /// PersonReportForm opens as an MDI child with no Validation call. The bank, class,
        /// person-class and forming report handlers that follow work the same way.
        /// </summary>
        private void ShowPersonReport(object sender, EventArgs e) {
            Form form = new PersonReportForm() { MdiParent = this };
            form.Show();
        }

        private void ShowBankReport(object sender, EventArgs e) {
            Form form = new BankReportForm() { MdiParent = this };
            form.Show();
        }

        private void ShowClassReport(object sender, EventArgs e) {
            Form form = new ClassReportForm() { MdiParent = this };
            form.Show();
        }

        private void ShowPersonClassReport(object sender, EventArgs e) {
            Form form = new PersonClassReportForm() { MdiParent = this };
            form.Show();
        }

        private void ShowFormingReport(object sender, EventArgs e) {
            Form form = new FormingReportForm() { MdiParent = this };
            form.Show();
        }
    }
}
