/*
 * Shows a member's class enrolments (PersonClass records) in an object list view, filtered by
 * class, member and date range. From the list the user can enrol a member, reassign an enrolment,
 * add or edit periods, delete, print and open details. The constructor stores optional class and
 * member ids and adjusts the toolbar and columns to the selected software edition. FillFilters
 * loads the class and person combos and locks them when ids were given. FillMethod turns the combo
 * indexes back into ids, queries the enrolments and fills the list and status bar. Most handlers
 * act on the first selected object and call FillMethod again after a dialog returns OK.
 */
namespace MiviZo.PersonManage
{
    using App.Config;
    using App.Database;
    using App.Licensing;
    using ComboHelpers;
    using MiviZo;
    using ValdaLor.Classes;
    using ValdaLor.Code;
    using ValdaLor.Controls;
    using ValdaLor.Forms;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class PersonClassListForm : ListForm
    {
        /// <summary>
        /// The combos are filled from classes and persons, and their SelectedIndex values are used
        /// directly as positions in these lists, so each list must keep the order it had when its
        /// combo was filled.
        /// </summary>
        private List<PersonClass> personClasses;
        private List<Class> classes;
        private List<Person> persons;

        /// <summary>
        /// A value of 0 leaves that filter free. A positive id makes FillFilters preselect and
        /// disable the matching combo.
        /// </summary>
        public PersonClassListForm(int clas, int member)
        {
            this.InitializeComponent();
            this.classId = clas;
            this.memberId = member;
            // Aspect getters are generated from each column's AspectName. The Unit column is then
            // overridden to show Class.GetTypeText of the class type instead of the UnitText
            // property.
            TypedObjectListView<PersonClass> view = new TypedObjectListView<PersonClass>(this.listView1);
            view.GenerateAspectGetters();
            view.GetColumn(this.colUnit.Index).AspectGetter = delegate (PersonClass pc) {
                return Class.GetTypeText(pc.ClassInfo.ClassType);
            };
            this.lblDateFrom.Text = "HxFbpNJww0";
            base.Init(this);
            // A ToolbarImageSize setting of 1 shrinks the photo label from 66x66 to 23x23 pixels.
            if (Utils.DisplayData.ToolbarImageSize == 1)
            {
                this.lblHint.Size = new Size(0x17, 0x17);
            }
            // Editions not listed here keep the designer defaults. Academy hides adding periods.
            // Fitness swaps print and invalid-certificate for change-person, continue and
            // re-entry, drops three columns and picks interval index 4.
            Constants.Softwares software = ClubConfiguration.SelectedSoftware;
            switch (software)
            {
                case Constants.Softwares.Academy:
                    this.Text = "HxFbpNJww0";
                    this.btnAddGroupClass.Enabled = this.btnAddGroupClass.Visible = false;
                    break;

                case Constants.Softwares.Club:
                    this.Text = "HxFbpNJww0";
                    break;

                case Constants.Softwares.Fitness:
                    this.Text = "HxFbpNJww0";
                    this.btnPrintPcForm.Enabled = this.btnPrintPcForm.Visible = false;
                    this.btnChangePerson.Visible = this.btnContinue.Visible = this.toolStripSeparator2.Visible = this.btnReEntry.Visible = true;
                    this.btnInvalidCert.Enabled = this.btnInvalidCert.Visible = false;
                    // Removing a column from AllColumns only changes what is shown after the
                    // RebuildColumns call below.
                    this.listView1.AllColumns.Remove(this.colDistributor);
                    this.listView1.AllColumns.Remove(this.colUnit);
                    this.listView1.AllColumns.Remove(this.colPersonTypeText);
                    this.cmbInterval.SelectedIndex = 4;
                    break;
            }
            // Runs for every edition, so the visible columns always match AllColumns after the
            // switch.
            this.listView1.RebuildColumns();
        }

        /// <summary>
        /// Enrols a member in a class (the list's class and member chosen first), then adds the
        /// first period with the class's coach.
        /// </summary>
        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The dialog offers the full member list and preselects by ID whatever the toolbar
            // filters point at, or 0 when a filter is empty. This needs persons and classes to
            // have been filled by FillFilters.
            ComboBox cmbPerson = EntityBox("cmbPerson", Person.GetList(SSP1126.Classes.SoftConst.PERSON_TYPE_MEMBER), this.toolStripCbPersons.SelectedIndex >= 0 ? this.persons[this.toolStripCbPersons.SelectedIndex].ID : 0);
            ComboBox cmbClass = EntityBox("cmbClass", this.classes, this.toolStripCbClasses.SelectedIndex >= 0 ? this.classes[this.toolStripCbClasses.SelectedIndex].ID : 0);
            ShowEditDialog("ثبت نام در کلاس", new[] { "عضو", "کلاس" }, new Control[] { cmbPerson, cmbClass }, () =>
            {
                if (cmbPerson.SelectedItem == null)
                    return Refuse("عضو را انتخاب کنید");
                if (cmbClass.SelectedItem == null)
                    return Refuse("کلاس را انتخاب کنید");
                Class clas = (Class) cmbClass.SelectedItem;
                // Both the first and the last start date are set to today. The id returned by
                // Insert goes to the detail form together with the class's coach id, so the first
                // period is entered right after enrolment.
                int pcID = PersonClass.Insert(new PersonClass(0, "") { PersonInfo = (Person) cmbPerson.SelectedItem, ClassInfo = clas, ValidateType = PersonClass.GetValidateType(clas), FirstStartDate = DateTime.Today, LastStartDate = DateTime.Today });
                new PersonClassDetailAddForm(0, pcID, clas.CoachInfo.ID).ShowDialog();
                return true;
            });
        }

        /// <summary>
        /// Moves the selected enrolment to another member.
        /// </summary>
        private void btnChangePerson_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedObjects.Count > 0)
            {
                PersonClass item = (PersonClass) this.listView1.SelectedObjects[0];
                ComboBox cmbPerson = EntityBox("cmbPerson", Person.GetList(SSP1126.Classes.SoftConst.PERSON_TYPE_MEMBER), item.PersonInfo.ID);
                ShowEditDialog("تغییر عضو", new[] { "عضو" }, new Control[] { cmbPerson }, () =>
                {
                    if (cmbPerson.SelectedItem == null)
                        return Refuse("عضو را انتخاب کنید");
                    // Only PersonInfo is replaced on the selected object before Update saves it.
                    item.PersonInfo = (Person) cmbPerson.SelectedItem;
                    PersonClass.Update(item);
                    return true;
                });
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // Enabled serves as the check that a row is selected, because SelectedObjects[0] is
            // read here without a count check.
            if (this.btnDeleteGroupClass.Enabled)
            {
                PersonClass item = (PersonClass) this.listView1.SelectedObjects[0];
                // Any state other than OK ends the method silently, with no message and no
                // refresh.
                if (PersonClass.CanDelete(item.ID) == DeleteStates.OK)
                {
                    // For class type 3, confirming deletes the whole class with all its data, not
                    // just this enrolment. A backup is made before each kind of delete, and
                    // answering anything but Yes returns before the backup.
                    if (item.ClassInfo.ClassType == 3)
                    {
                        if (MessageBoxFa.Show("dozgjsEWHu", "fRHtd5YUt", MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
                        {
                            DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeDelete);
                            Class.DeleteCascade(item.ClassInfo.ID);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        string text = "TOKrBSDtC";
                        // Fitness uses a different confirmation text. The delete itself is the
                        // same for every edition.
                        if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Fitness)
                        {
                            text = "qOKrMSDtK";
                        }
                        if (MessageBoxFa.Show(text, "fRHtd5YUt", MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question) != MBFDialogResult.Yes)
                        {
                            return;
                        }
                        DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeDelete);
                        PersonClass.DeleteCascade(item.ID);
                    }
                    // The list is refilled only after a delete actually ran.
                    this.FillMethod();
                }
            }
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            // The record is read again by id before the detail list opens for its class and
            // member. That list is a non-modal MDI child, so this form is not refreshed
            // afterwards.
            int pID = ((PersonClass) this.listView1.SelectedObjects[0]).ID;
            PersonClass class2 = PersonClass.Get(pID);
            new PersonClassDetailListForm(class2.ClassInfo.ID, class2.PersonInfo.ID) { MdiParent = Bootstrapper.MainWindow }.Show();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.btnEditGroupClass.Enabled)
            {
                int pCID = ((PersonClass) this.listView1.SelectedObjects[0]).ID;
                // Editing always opens the most recent period of the enrolment. The zero arguments
                // mean no new enrolment id and no coach.
                int lastPCDID = PersonClassDetail.GetLast(pCID).ID;
                PersonClassDetailAddForm form = new PersonClassDetailAddForm(lastPCDID, 0, 0);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.FillMethod();
                }
            }
        }

        private void btnPrintPcForm_Click(object sender, EventArgs e)
        {
            PersonClass class2 = (PersonClass) this.listView1.SelectedObjects[0];
            // Opens the certificate form for the selected row's class and member as a non-modal
            // MDI child.
            MiviZo.Framework.PersonCertificateForm form1 = new MiviZo.Framework.PersonCertificateForm(class2.ClassInfo.ID, class2.PersonInfo.ID);
            form1.MdiParent = Bootstrapper.MainWindow;
            form1.Show();
        }

        private void btnInvalidCert_Click(object sender, EventArgs e)
        {
            // Opens the score form for the enrolment without an owner and without refreshing the
            // list.
            PersonClass class2 = (PersonClass) this.listView1.SelectedObjects[0];
            PersonClassScoreForm form = new PersonClassScoreForm(class2.ID);
            form.Show();
        }

        private void btnReEntry_Click(object sender, EventArgs e)
        {
            // With a selection, the entry form starts from that enrolment. Otherwise it is opened
            // with 0. Either way, an OK result refills the list.
            if (this.listView1.SelectedObjects.Count > 0)
            {
                PersonClass personClass = (PersonClass) this.listView1.SelectedObjects[0];
                EntryWorkForm form = new EntryWorkForm(personClass);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.FillMethod();
                }
            }
            else
            {
                EntryWorkForm form2 = new EntryWorkForm(0);
                if (form2.ShowDialog() == DialogResult.OK)
                {
                    this.FillMethod();
                }
            }
        }

        protected override void ControlsEnable(bool en)
        {
            this.btnAddGroupClass.Enabled = this.btnEditGroupClass.Enabled = this.btnDeleteGroupClass.Enabled = this.btnDetail.Enabled = this.btnPrintPcForm.Enabled = this.btnInvalidCert.Enabled = en;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void FillFilters()
        {
            this.classes = Class.GetList();
            ControlHelpers.FillEntityToolStripCompletionCombo<Class>(this.classes, ref this.toolStripCbClasses);
            // A fixed class selects that class's index and disables the combo. It also clears both
            // date bounds, so every enrolment of that class is listed regardless of date. The
            // member branch below does the same.
            if (this.classId > 0)
            {
                this.toolStripCbClasses.SelectedIndex = ControlHelpers.IndexOfId(this.classId, this.classes.ToArray());
                this.toolStripCbClasses.Enabled = false;
                this.faDateFrom.Value = this.faDateTo.Value = null;
            }
            this.persons = Person.GetList("JcBnhXU4Yu");
            ControlHelpers.FillPersonToolStripCombo(ref this.toolStripCbPersons, this.persons);
            if (this.memberId > 0)
            {
                this.toolStripCbPersons.SelectedIndex = ControlHelpers.IndexOfId(this.memberId, this.persons.ToArray());
                this.toolStripCbPersons.Enabled = false;
                this.faDateFrom.Value = this.faDateTo.Value = null;
            }
        }

        protected override void FillMethod()
        {
            // A null id means no filter on that field. For example, with no class picked and the
            // member at index 2, clsId stays null and personId becomes persons[2].ID.
            int? clsId = null;
            int? personId = null;
            if (this.toolStripCbClasses.SelectedIndex >= 0)
            {
                clsId = new int?(this.classes[this.toolStripCbClasses.SelectedIndex].ID);
            }
            if (this.toolStripCbPersons.SelectedIndex >= 0)
            {
                personId = new int?(this.persons[this.toolStripCbPersons.SelectedIndex].ID);
            }
            this.personClasses = PersonClass.GetList(this.faDateFrom.Value, this.faDateTo.Value, clsId, personId);
            this.listView1.SetObjects(this.personClasses);
            this.statusCount.Text = Utils.ToNumberString((double) this.personClasses.Count, false);
            // The status sum adds up SumPrice over all listed rows. For example, rows of 100 and
            // 250 show 350 followed by the currency label.
            double d = this.personClasses.Sum<PersonClass>(delegate (PersonClass x) {
                return x.SumPrice;
            });
            this.statusSum.Text = "BzwzGtqlcs" + Utils.ToNumberString(d, true) + "zHKkeVUor" + CurrencyLabel.Currency;
            // Clears any selection left from before the refill, so the buttons do not act on a
            // stale row.
            this.listView1.DeselectAll();
        }

        private void btnAddGroupClass_Click(object sender, EventArgs e)
        {
            if (this.btnAddGroupClass.Enabled)
            {
                PersonClass class2 = (PersonClass) this.listView1.SelectedObjects[0];
                // Class type 1 gets an information message instead of a new period. Other types
                // open the add form for this enrolment with no coach preset.
                if (class2.ClassInfo.ClassType == 1)
                {
                    MessageBoxFa.Show("NIW5rqvDJ", "EkomLFLby", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                }
                else
                {
                    int pID = class2.ID;
                    PersonClassDetailAddForm form = new PersonClassDetailAddForm(0, pID, 0);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        this.FillMethod();
                    }
                }
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the selected member's photo in the hint label. An empty path with the same
            // fallback argument is used when nothing is selected.
            if (this.listView1.SelectedObjects.Count > 0)
            {
                int pID = ((PersonClass) this.listView1.SelectedObjects[0]).PersonInfo.ID;
                // Photo path is AppDirectory/Photos/<SettingText06>/<person id>.jpg.
                string path = System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Photos", ClubConfiguration.SettingText06, pID.ToString() + ".jpg");
                ControlHelpers.SetBackgroundImage(this.lblHint, path, "Rk2vQp8LwZ");
            }
            else
            {
                ControlHelpers.SetBackgroundImage(this.lblHint, "", "Rk2vQp8LwZ");
            }
        }

        private void PersonClassListForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Base-form shortcuts are handled first. Each Ctrl shortcut below runs only when its
            // button is enabled, and Ctrl+M is gated on btnContinue but runs
            // btnChangePerson_Click.
            this.CheckKeyDown(e);
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.M:
                        if (this.btnContinue.Enabled)
                        {
                            this.btnChangePerson_Click(this, e);
                        }
                        break;

                    case Keys.T:
                        if (this.btnAddGroupClass.Enabled)
                        {
                            this.btnAddGroupClass_Click(this, e);
                        }
                        break;

                    case Keys.J:
                        if (this.btnDetail.Enabled)
                        {
                            this.btnDetail_Click(this, e);
                        }
                        break;

                    case Keys.K:
                        if (this.btnPrintPcForm.Enabled)
                        {
                            this.btnPrintPcForm_Click(this, e);
                        }
                        break;

                    case Keys.I:
                        if (this.btnReEntry.Enabled)
                        {
                            this.btnReEntry_Click(this, e);
                        }
                        break;
                }
            }
        }
    }
}
