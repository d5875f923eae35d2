/*
 * Shows persons in a filterable grid and runs the toolbar actions on them: add, edit, copy,
 * delete, enable/disable, card printing, SMS, ledger report, Excel import, code generation and a
 * birthday-reminder update. Both constructors shape the grid, titles, icons and button visibility
 * from ClubConfiguration.SelectedSoftware. FillMethod loads persons for the chosen group and type
 * filter into the `list` field and the grid, and btnBD_Click later walks that same field.
 * ControlsEnable turns the selection-dependent buttons on or off, and both it and FillMethod
 * refresh the picture label. Every action that changes data calls FillMethod again, and Ctrl
 * shortcuts reach the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ValdaLor.Classes;

using MiviZo.Properties;
using MiviZo.Report;

using App.Config;
using App.Database;
using App.Licensing;
using ComboHelpers;
using Formatting;

namespace MiviZo.Framework
{
    public partial class PersonListForm : ListForm
    {
        /// <summary>
        /// Passed on to PersonAddForm, Person.ImportExcel and CreatePersonCodeForm; the value
        /// "Coach" also switches the title and every toolbar icon to the coach set.
        /// </summary>
        string type = "";
        /// <summary>
        /// Persons from the most recent FillMethod call; btnBD_Click iterates this field rather
        /// than the grid, so it sees the full loaded set.
        /// </summary>
        List<Person> list = null;
        /// <summary>
        /// FillMethod indexes this list with the group combo's SelectedIndex, so it has to stay in
        /// the order the combo was filled from.
        /// </summary>
        List<PersonGroup> groups = null;

        #region PersonListForm
        /// <summary>
        /// Builds the grid for the given person type; InitializeComponent must run first because
        /// every later step touches designer-created controls.
        /// </summary>
        public PersonListForm(string type)
        {
            this.type = type;

            InitializeComponent();
            
            // The groups are read once here and are not reloaded by FillMethod.
            groups = PersonGroup.GetList();
            ControlHelpers.FillEntityToolStripCompletionCombo(groups, ref copPersonGroup);

            // Aspect getters are generated for every column first, and only then is the balance
            // column's getter replaced. The lookup uses hIsBirthday.Index while all designer
            // columns are still present, before the switch removes any of them.
            TypedObjectListView<Person> olv = new TypedObjectListView<Person>(listView1);
            olv.GenerateAspectGetters();
            olv.GetColumn(hIsBirthday.Index).AspectGetter = p =>
            {
                // A negative balance is shown as its absolute value followed by the currency
                // label, while zero or positive shows the bare number. For example, PreDebt -250
                // gives ToNumberString(250, true) + " " + currency, and 250 gives only
                // ToNumberString(250, true).
                double v = p.PreDebt;
                if (v < 0)
                    return Utils.ToNumberString(v * -1, true) + " " + CurrencyLabel.Currency;
                else
                    return Utils.ToNumberString(v, true);
            };

            #region Icon
            Icon = Resources.Person;
            #endregion

            #region Software
            // Each branch removes columns from AllColumns, retitles some items and shows or hides
            // buttons; the removals only reach the screen through the RebuildColumns call after
            // the switch.
            switch (ClubConfiguration.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Fitness:
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    hFirstName.Text = "معرفی کننده";
                    btnCreateReminderCode.Text = "کد پر کردن خودکار معرفی کننده";
                    // Print, English card and SMS buttons plus their separators are hidden in the
                    // designer and shown only for these software kinds and Academy.
                    btnPrint.Visible = btnCardEn.Visible = toolStripSeparator2.Visible = btnSMS.Visible = toolStripSeparator4.Visible = true;

                    // The coach branch swaps the title, form icon and every toolbar image; the
                    // year filter gets a single item, so no type filtering choice is offered.
                    if (type == "Coach")
                    {
                        Text = "مربیان";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;

                        Icon = Resources.Coach;
                        btnAdd.Image = Resources.CoachAdd_48;
                        btnEdit.Image = Resources.CoachEdit_48;
                        btnDelete.Image = Resources.CoachDelete_48;
                        btnDisable.Image = Resources.CoachDisable_48;
                        btnCopy.Image = Resources.CoachCopy_48;
                        btnPrint.Image = Resources.CoachPrint_48;
                        btnCardEn.Image = Resources.CoachPrint_48;
                        btnExcel.Image = Resources.CoachExcel_48;
                        btnReport.Image = Resources.CoachReport_48;
                        btnSMS.Image = Resources.CoachSMS_48;
                        btnBD.Image = Resources.CoachBirthday_48;
                    }
                    else
                    {
                        Text = "اشخاص";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;
                    }
                    break;
                case Constants.Softwares.Academy:
                    // Academy drops more columns than Club/Fitness, and its coach branch leaves
                    // the copy and report images at their person defaults.
                    listView1.AllColumns.Remove(hRegisterHDate);
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    hFirstName.Text = "معرفی کننده";
                    btnCreateReminderCode.Text = "کد پر کردن خودکار معرفی کننده";
                    btnPrint.Visible = btnCardEn.Visible = toolStripSeparator2.Visible = btnSMS.Visible = toolStripSeparator4.Visible = true;

                    if (type == "Coach")
                    {
                        Text = "مربیان";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;
                        
                        Icon = Resources.Coach;
                        btnAdd.Image = Resources.CoachAdd_48;
                        btnEdit.Image = Resources.CoachEdit_48;
                        btnDelete.Image = Resources.CoachDelete_48;
                        btnDisable.Image = Resources.CoachDisable_48;
                        btnPrint.Image = Resources.CoachPrint_48;
                        btnCardEn.Image = Resources.CoachPrint_48;
                        btnExcel.Image = Resources.CoachExcel_48;
                        btnSMS.Image = Resources.CoachSMS_48;
                        btnBD.Image = Resources.CoachBirthday_48;
                    }
                    else
                    {
                        Text = "دانش آموزان";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;
                    }
                    break;
                // Queue hides the report button, which matches ControlsEnable never enabling it
                // for Queue.
                case Constants.Softwares.Queue:
                    btnReport.Visible = false;
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
                case Constants.Softwares.Charge:
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    // These six items are the type filter whose selected text FillMethod passes to
                    // Person.GetList; index 0 is selected so the first load uses the first item.
                    cmbYear.Items.Add("همه");
                    cmbYear.Items.Add("مالک");
                    cmbYear.Items.Add("مستاجر");
                    cmbYear.Items.Add("پیمانکار");
                    cmbYear.Items.Add("کارمند");
                    cmbYear.Items.Add("نماینده");
                    cmbYear.SelectedIndex = 0;
                    // Only these three software kinds make the type label and combo visible.
                    copYear.Visible = cmbYear.Visible = true;
                    listView1.AllColumns.Remove(hRegisterHDate);
                    listView1.AllColumns.Remove(hEmail);
                    listView1.AllColumns.Remove(hPhoneNumber);
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
                case Constants.Softwares.GameClub:
                    listView1.AllColumns.Remove(hRegisterHDate);
                    listView1.AllColumns.Remove(hEmail);
                    listView1.AllColumns.Remove(hPhoneNumber);
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
                case Constants.Softwares.Shift:
                    btnReport.Visible = false;
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
            }
            #endregion

            // Applies the AllColumns removals above to the visible columns.
            listView1.RebuildColumns();
            
            this.Init(this);

            // With the small toolbar setting the picture label shrinks from the designer's 66x66
            // to 23x23.
            if (Utils.DisplayData.ToolbarImageSize == 1)
                lblBG.Size = new System.Drawing.Size(23, 23);
        }
        /// <summary>
        /// Performs the same setup as the typed constructor but never assigns `type`, so it keeps
        /// its field initializer and the branches that compare it with "Coach" do not run here.
        /// </summary>
        public PersonListForm()
        {
            InitializeComponent();
            
            groups = PersonGroup.GetList();
            ControlHelpers.FillEntityToolStripCompletionCombo(groups, ref copPersonGroup);

            TypedObjectListView<Person> olv = new TypedObjectListView<Person>(listView1);
            olv.GenerateAspectGetters();
            olv.GetColumn(hIsBirthday.Index).AspectGetter = p =>
            {
                double v = p.PreDebt;
                if (v < 0)
                    return Utils.ToNumberString(v * -1, true) + " " + CurrencyLabel.Currency;
                else
                    return Utils.ToNumberString(v, true);
            };

            #region Icon
            Icon = Resources.Person;
            #endregion

            #region Software
            switch (ClubConfiguration.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Fitness:
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    hFirstName.Text = "معرفی کننده";
                    btnCreateReminderCode.Text = "کد پر کردن خودکار معرفی کننده";
                    btnPrint.Visible = btnCardEn.Visible = toolStripSeparator2.Visible = btnSMS.Visible = toolStripSeparator4.Visible = true;

                    if (type == "Coach")
                    {
                        Text = "مربیان";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;

                        Icon = Resources.Coach;
                        btnAdd.Image = Resources.CoachAdd_48;
                        btnEdit.Image = Resources.CoachEdit_48;
                        btnDelete.Image = Resources.CoachDelete_48;
                        btnDisable.Image = Resources.CoachDisable_48;
                        btnCopy.Image = Resources.CoachCopy_48;
                        btnPrint.Image = Resources.CoachPrint_48;
                        btnCardEn.Image = Resources.CoachPrint_48;
                        btnExcel.Image = Resources.CoachExcel_48;
                        btnReport.Image = Resources.CoachReport_48;
                        btnSMS.Image = Resources.CoachSMS_48;
                        btnBD.Image = Resources.CoachBirthday_48;
                    }
                    else
                    {
                        Text = "اشخاص";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;
                    }
                    break;
                case Constants.Softwares.Academy:
                    listView1.AllColumns.Remove(hRegisterHDate);
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    hFirstName.Text = "معرفی کننده";
                    btnCreateReminderCode.Text = "کد پر کردن خودکار معرفی کننده";
                    btnPrint.Visible = btnCardEn.Visible = toolStripSeparator2.Visible = btnSMS.Visible = toolStripSeparator4.Visible = true;

                    if (type == "Coach")
                    {
                        Text = "مربیان";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;

                        Icon = Resources.Coach;
                        btnAdd.Image = Resources.CoachAdd_48;
                        btnEdit.Image = Resources.CoachEdit_48;
                        btnDelete.Image = Resources.CoachDelete_48;
                        btnDisable.Image = Resources.CoachDisable_48;
                        btnPrint.Image = Resources.CoachPrint_48;
                        btnCardEn.Image = Resources.CoachPrint_48;
                        btnExcel.Image = Resources.CoachExcel_48;
                        btnSMS.Image = Resources.CoachSMS_48;
                        btnBD.Image = Resources.CoachBirthday_48;
                    }
                    else
                    {
                        Text = "دانش آموزان";
                        cmbYear.Items.Add("همه");
                        cmbYear.SelectedIndex = 0;
                    }
                    break;
                case Constants.Softwares.Queue:
                    btnReport.Visible = false;
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
                case Constants.Softwares.Charge:
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    cmbYear.Items.Add("همه");
                    cmbYear.Items.Add("مالک");
                    cmbYear.Items.Add("مستاجر");
                    cmbYear.Items.Add("پیمانکار");
                    cmbYear.Items.Add("کارمند");
                    cmbYear.Items.Add("نماینده");
                    cmbYear.SelectedIndex = 0;
                    copYear.Visible = cmbYear.Visible = true;
                    listView1.AllColumns.Remove(hRegisterHDate);
                    listView1.AllColumns.Remove(hEmail);
                    listView1.AllColumns.Remove(hPhoneNumber);
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
                case Constants.Softwares.GameClub:
                    listView1.AllColumns.Remove(hRegisterHDate);
                    listView1.AllColumns.Remove(hEmail);
                    listView1.AllColumns.Remove(hPhoneNumber);
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
                case Constants.Softwares.Shift:
                    btnReport.Visible = false;
                    listView1.AllColumns.Remove(hAddress);
                    listView1.AllColumns.Remove(hMatrKeeper);
                    listView1.AllColumns.Remove(hIsBirthday);
                    listView1.AllColumns.Remove(hSMSCount);
                    listView1.AllColumns.Remove(olvColumn18);
                    break;
            }
            #endregion

            listView1.RebuildColumns();
            
            this.Init(this);

            if (Utils.DisplayData.ToolbarImageSize == 1)
                lblBG.Size = new System.Drawing.Size(23, 23);
        }
        #endregion

        #region ListForm.FillMethod
        /// <summary>
        /// Reloads the grid from the database using the group and type filters, then updates the
        /// count, the balance total, the selection and the picture.
        /// </summary>
        protected override void FillMethod()
        {
            // A negative SelectedIndex means no group is chosen, which is sent as a null group
            // filter.
            int? personGroupID = (copPersonGroup.SelectedIndex >= 0) ? groups[copPersonGroup.SelectedIndex].ID : (int?)null;
            // The type filter is the combo's displayed text, not its index.
            list = Person.GetList(personGroupID, cmbYear.Text, null);
            listView1.SetObjects(list);

            // The status count is rendered in Persian digits.
            statusCount.Text = DateFormatter.ToPersianDigits(list.Count.ToString());

            // The balance total is skipped for Queue, Club and Fitness, whose statusSum text is
            // left as it was.
            if (ClubConfiguration.SelectedSoftware != Constants.Softwares.Queue && ClubConfiguration.SelectedSoftware != Constants.Softwares.Club && ClubConfiguration.SelectedSoftware != Constants.Softwares.Fitness)
            {
                string sum = "";
                // Summing PreDebt over the whole loaded list; for example balances 300 and -500
                // give -200.
                double total = list.Sum(x => x.PreDebt);
                // Unlike the column getter, a non-negative total also gets the currency label. A
                // negative total, such as -200, is printed as 200 with the currency and an extra
                // suffix.
                if (total >= 0)
                {
                    sum = Utils.ToNumberString(total, true) + " " + CurrencyLabel.Currency;
                }
                else if (total < 0)
                {
                    sum = Utils.ToNumberString((total * -1), true) + " " + CurrencyLabel.Currency + " به اشخاص";
                }

                statusSum.Text = "مانده حسابها: " + sum;
            }

            // Clearing the selection after a reload means any previously selected row is no longer
            // selected, and FillLabel then shows the default image.
            this.DeselectAll();

            FillLabel();
        }
        /// <summary>
        /// Edit, delete, disable and copy always follow `en`; print, English card and SMS do so
        /// only for the Club software group, and report does so for every software except Queue.
        /// </summary>
        protected override void ControlsEnable(bool en)
        {
            btnEdit.Enabled =
            btnDelete.Enabled =
            btnDisable.Enabled =
            btnCopy.Enabled = en;

            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Club)
            {
                btnPrint.Enabled = btnCardEn.Enabled = btnSMS.Enabled = en;
            }

            if (ClubConfiguration.SelectedSoftware != Constants.Softwares.Queue)
                btnReport.Enabled = en;

            FillLabel();
        }
        #endregion

        #region private FillLabel
        /// <summary>
        /// Shows the first selected person's photo from AppDirectory/SettingText06/&lt;ID&gt;.jpg;
        /// for ID 42 the file name is 42.jpg, and "no-pic.jpg" is passed as the fallback. With
        /// nothing selected the list icon is shown instead.
        /// </summary>
        void FillLabel()
        {
            if (listView1.SelectedObjects.Count > 0)
            {
                int id = ((Person)listView1.SelectedObjects[0]).ID;
                string url = System.IO.Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06, id + ".jpg");
                ControlHelpers.SetBackgroundImage(lblBG, url, "no-pic.jpg");
            }
            else
            {
                ControlHelpers.SetBackgroundImage(lblBG, "", "PersonList_23.png");
            }
        }
        #endregion

        #region #button.click methods
        /// <summary>
        /// Opens the add dialog with 0 as the ID, where edit passes the selected person's ID, and
        /// reloads only when the dialog returns OK.
        /// </summary>
        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The Enabled guards matter because these handlers are also reached from keyboard
            // shortcuts and calls outside the button click.
            if (btnAdd.Enabled == false)
                return;

            PersonAddForm frm = new PersonAddForm(0, type);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (btnEdit.Enabled == false)
                return;

            // Assumes at least one selected object; btnEdit starts disabled and is only turned on
            // through ControlsEnable.
            int id = ((Person)listView1.SelectedObjects[0]).ID;

            PersonAddForm frm = new PersonAddForm(id, type);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            if (btnDelete.Enabled == false)
                return;

            // For each selected ID the lambda builds a reason text from Person.CanDelete,
            // returning an empty string when the state is OK; Person.Delete is passed in as the
            // delete action, and the grid reloads when the helper returns true.
            if (ControlHelpers.ConfirmAndProcessEntities(listView1.SelectedObjects, new Func<int, string>(x =>
            {
                PersonDeleteState stat = Person.CanDelete(x);
                string str = "";
                if (stat != PersonDeleteState.OK)
                {
                    // This is an equality test, so only a state that is exactly Reminder takes
                    // this branch; any other combination goes through the flag tests below.
                    if (stat == PersonDeleteState.Reminder)
                        str += "تاریخچه تولد,";
                    else
                    {
                        str = "اطلاعات ";
                        // Each test masks one or more PersonDeleteState bits and, when any of them
                        // is set, appends a label ending in a comma, so several blocking records
                        // produce a comma-separated list.
                        str += ((stat & PersonDeleteState.Admin) > 0) ? "مدیر سیستم," : "";
                        str += ((stat & (PersonDeleteState.Pay | PersonDeleteState.Receive)) > 0) ? "دریافت/پرداخت," : "";
                        str += ((stat & PersonDeleteState.Factor) > 0) ? "فروش," : "";
                        str += ((stat & PersonDeleteState.Service) > 0) ? "خدمات," : "";
                        str += ((stat & PersonDeleteState.Work) > 0) ? "ورود و خروج," : "";
                        str += ((stat & (PersonDeleteState.PersonClass | PersonDeleteState.CoachPersonClass | PersonDeleteState.CoachClass)) > 0) ? "ثبت نام کلاس," : "";
                        str += ((stat & (PersonDeleteState.Queue | PersonDeleteState.Home | PersonDeleteState.Charge)) > 0) ? "نوبت/واحد/شارژ," : "";
                        str += ((stat & (PersonDeleteState.Section | PersonDeleteState.Schedule)) > 0) ? "برنامه کاری," : "";
                        // Removes the last character, normally the trailing comma, and adds a
                        // space. If no flag matched, the removed character is the space after the
                        // prefix.
                        str = str.Substring(0, str.Length - 1) + " ";
                    }
                }
                return str;
            }), Person.Delete))
            {
                FillMethod();
            }
        }
        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            if (btnCopy.Enabled == false)
                return;
            
            // The copy dialog is built from the selected Person object itself rather than from its
            // ID.
            PersonAddForm frm = new PersonAddForm((Person)listView1.SelectedObjects[0]);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }
        /// <summary>
        /// Has no Enabled check of its own; the Ctrl+Y shortcut checks btnDisable.Enabled before
        /// calling it. It toggles the status of the first selected person and reloads, which also
        /// recolors that row through NameCell.
        /// </summary>
        private void btnDisable_Click(object sender, EventArgs e)
        {
            Person p = (Person)listView1.SelectedObjects[0];
            Person.ChangeStatus(p.ID);
            FillMethod();
        }
        protected override void btnExcel_Click(object sender, EventArgs e)
        {
            if (btnExcel.Enabled == false)
                return;

            // The grid is reloaded after the import whatever its outcome, because the result is
            // not checked.
            Person.ImportExcel(type);

            FillMethod();
        }
        private void btnCreateAutoCode_Click(object sender, EventArgs e)
        {
            // The check looks for a substring that only the Club/Fitness/Academy button text
            // contains, so those software kinds pass "ReferenceID" and all others pass an empty
            // field name.
            CreatePersonCodeForm frm = new CreatePersonCodeForm(btnCreateReminderCode.Text.Contains("معرفی") ? "ReferenceID" : "", type);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                FillMethod();
            }
        }
        private void btnReport_Click(object sender, EventArgs e)
        {
            Person p = (Person)listView1.SelectedObjects[0];
            // Inactive persons are rejected with an error box before the ledger report opens.
            if (!p.Status)
            {
                MessageBoxFa.Show("کاربر انتخاب شده غیر فعال می باشد", "گزارش", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            DaftarMoeenReportForm frm = new DaftarMoeenReportForm(p.ID);
            // The report opens as a non-modal MDI child of the main window, so this list stays
            // usable while it is open.
            frm.MdiParent = Bootstrapper.MainWindow;
            frm.Show();
        }
        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            if (btnSMS.Enabled)
            {
                int id = ((Person)listView1.SelectedObjects[0]).ID;
                // Sends to the first selected person only, even when several rows are selected.
                Person.SendMemberRegisterSMS(id, false);
            }
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (btnPrint.Enabled == false)
                return;

            int id = ((Person)listView1.SelectedObjects[0]).ID;
            // The Persian and English card buttons differ only in the language passed to
            // PersonCardForm.
            PersonCardForm frm = new PersonCardForm(id, Languages.Persian);
            frm.ShowDialog();
        }
        private void btnCardEn_Click(object sender, EventArgs e)
        {
            if (btnCardEn.Enabled == false)
                return;

            int id = ((Person)listView1.SelectedObjects[0]).ID;
            PersonCardForm frm = new PersonCardForm(id, Languages.English);
            frm.ShowDialog();
        }
        private void btnBD_Click(object sender, EventArgs e)
        {
            // A backup is taken before any reminder is changed.
            DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.PersonBirthday);
            // Only people who have both a birthday and an existing "Birthday" reminder are
            // updated; no reminder is created for anyone, and people missing either value are
            // skipped.
            foreach (Person p in list)
            {
                Reminder r = Reminder.Get(p.ID, "Birthday");

                if (p.Birthday != null && r != null)
                {
                    r.Date = Reminder.GetBirthDate(p.Birthday.Value);
                    Reminder.Update(r);
                }
            }

            // The success message is shown unconditionally once the loop finishes.
            MessageBoxFa.Show("عملیات به روز رسانی با موفقیت به انجام رسید", "عملیات انجام شد", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
        }
        #endregion

        #region tsPerson.KeyDown
        private void tsPerson_KeyDown(object sender, KeyEventArgs e)
        {
            // The base key handling runs first, and then the Ctrl combinations below are checked
            // in turn.
            CheckKeyDown(e);

            if (e.Control)
            {
                // Each shortcut checks only Enabled, not Visible, so a hidden button still fires
                // if ControlsEnable has enabled it.
                if (e.KeyCode == Keys.X && btnExcel.Enabled)
                    btnExcel_Click(this, e);

                if (e.KeyCode == Keys.Y && btnDisable.Enabled)
                    btnDisable_Click(this, e);

                if (e.KeyCode == Keys.P && btnPrint.Enabled)
                    btnPrint_Click(this, e);

                if (e.KeyCode == Keys.Q && btnCardEn.Enabled)
                    btnCardEn_Click(this, e);

                if (e.KeyCode == Keys.B && btnBD.Enabled)
                    btnBD_Click(this, e);

                if (e.KeyCode == Keys.M && btnReport.Enabled)
                    btnReport_Click(this, e);

                if (e.KeyCode == Keys.I && btnCreateReminderCode.Enabled)
                    btnCreateAutoCode_Click(this, e);
            }
        }
        #endregion

        #region listView1.FormatRow (Background)
        /// <summary>
        /// Active persons alternate colors by row parity, for example row 4 gets BackColor and row
        /// 3 gets AlternateRowBackColor; inactive persons always get DisabledRowBackColor.
        /// </summary>
        private void NameCell(object sender, FormatRowEventArgs e)
        {
            // Rows without a model are left unformatted, which also avoids the cast to Person
            // below.
            if (e.Model == null)
                return;

            e.Item.BackColor = ((Person)e.Model).Status ?
                (e.RowIndex % 2) == 0 ? listView1.BackColor : listView1.AlternateRowBackColor :
                listView1.DisabledRowBackColor;
        }
        #endregion
    }
}
