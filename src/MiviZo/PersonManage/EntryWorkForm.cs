/*
 * A dialog that records a person's entry (a Work record) for a date and start time, or edits the
 * start time and description of an existing one. Picking a person by name or code loads that
 * person's classes; the date then decides which classes have credit, and each change of person or
 * date rebuilds the class list. Class selection decides whether the session-count box appears, and
 * the validator enforces a class only when that box is visible and checked. On save, a new entry
 * is refused if the person already has an open entry that day, is then inserted, and an entry SMS
 * is sent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ComboHelpers;
using ValdaLor.Classes;
using static ValdaLor.Code.Utils;
using ValdaLor.Controls;
using ValdaLor.EasyMaskedTextBox;
using MiviZo.Properties;
using ClubConfiguration = App.Config.ClubConfiguration;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// Runs in one of two modes chosen by the constructor: edit mode when _actionId is positive,
    /// otherwise new-entry mode, optionally preselecting a person class.
    /// </summary>
    public class EntryWorkForm : ValdaLor.Forms.LocalForm
    {
        /// <summary>
        /// Every person loaded at startup; combo indexes of cmbPerson map directly onto this list,
        /// so it must be refilled together with the combo.
        /// </summary>
        private List<Person> _persons;
        /// <summary>
        /// Positive means edit mode; stays 0 when the PersonClass constructor is used.
        /// </summary>
        private int _actionId;

        private Work _action;
        /// <summary>
        /// All classes of the selected person, reloaded on each person change.
        /// </summary>
        private List<PersonClass> _classOfPerson;
        /// <summary>
        /// The subset of _classOfPerson offered in cmbPersonClass, in the same order as the combo
        /// items, so a combo index is an index into this list.
        /// </summary>
        private List<PersonClass> _validClassOfPerson;
        /// <summary>
        /// Class to preselect after load; its person is selected first, which fills the class lists
        /// it is looked up in.
        /// </summary>
        private PersonClass _selectedPersonClass;


        /// <summary>
        /// Opens an existing entry with this id for editing.
        /// </summary>
        public EntryWorkForm(int id)
        {
            InitializeComponent();
            _actionId = id;
        }

        /// <summary>
        /// Opens a new entry with the given person class preselected, if that class has credit for
        /// today.
        /// </summary>
        public EntryWorkForm(PersonClass pc)
        {
            _selectedPersonClass = pc;
            InitializeComponent();
        }

        private void EntryWorkForm_Load(object sender, EventArgs e)
        {
			// The date box is designed with Persian format on; this setting switches it off.
			if (DisplayData.EnterDateLanguage == 1)
			{
				txtWorkDate.UsePersianFormat = false;
			}

            // Setting the date here fires ShowValidityDate, which returns at once because no
            // person is selected yet.
            txtStartTime.Value = DateTime.Now;
            txtWorkDate.Value = DateTime.Today;

            _persons = Person.GetList();
            if (_persons == null || _persons.Count == 0)
            {
                // Closes the form right after loading when no persons are returned.
                ValdaLor.Controls.MessageBoxFa.Show("برای شما هیچ اطلاعاتی در دسترس نیست", "توجه", ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                Close();
                return;
            }
            ComboHelpers.ControlHelpers.FillEntityCompletionCombo<Person>(_persons, ref cmbPerson);

            // Edit mode locks person, code, date and class. Selecting the person fires
            // cmbPerson_SelectedIndexChanged, which loads _classOfPerson; setting the date then
            // rebuilds the valid list for the entry's date.
            if (_actionId > 0)
            {
                btnAddContact.Visible = false;
                cmbPerson.Enabled = false;
                txtPersonCode.Enabled = false;
                txtWorkDate.Enabled = false;
                cmbPersonClass.Enabled = false;
                _action = Work.Get(_actionId);
                cmbPerson.SelectedIndex = ComboHelpers.ControlHelpers.IndexOfId(_action.PersonInfo.ID, _persons.ToArray());
                txtWorkDate.Value = _action.Date;
                txtStartTime.SetTime(_action.StartTime.Value);

                // Replaces the filtered list with every class of the person, and points
                // _validClassOfPerson at the same list so combo indexes still match, letting the
                // stored class show even if it has no credit now.
                cmbPersonClass.Items.Clear();
                _validClassOfPerson = _classOfPerson;
                for (int i = 0; i < _classOfPerson.Count; i++)
                {
                    cmbPersonClass.Items.Add(_classOfPerson[i].ClassInfo.Name);
                }

                cmbPersonClass.SelectedIndex = (_action.PersonClassInfo == null ? -1 : ComboHelpers.ControlHelpers.IndexOfId(_action.PersonClassInfo.ID, _classOfPerson.ToArray()));
                chkConsiderSessionCount.Checked = _action.SessionCounting;
                txtDesc.Text = _action.Desc;

                return;
            }

            // Selecting the person loads and filters the classes; the class is selected only when
            // it survived the credit filter.
            if (_selectedPersonClass != null)
            {
                cmbPerson.SelectedIndex = ComboHelpers.ControlHelpers.IndexOfId(_selectedPersonClass.PersonInfo.ID, _persons.ToArray());
                int selectedClassIndex = ComboHelpers.ControlHelpers.IndexOfId(_selectedPersonClass.ID, _validClassOfPerson.ToArray());
                if (selectedClassIndex >= 0)
                    cmbPersonClass.SelectedIndex = selectedClassIndex;
            }
        }

        private void txtWorkDate_ValueChanged(object sender, EventArgs e)
        {
            ShowValidityDate();
        }

        /// <summary>
        /// Resets all class UI before loading the new person, so stale classes from the previous
        /// person never remain selectable.
        /// </summary>
        private void cmbPerson_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstClasses.Items.Clear();
            cmbPersonClass.Items.Clear();
            cmbPersonClass.SelectedIndex = -1;
            cmbPersonClass.Enabled = false;
            chkConsiderSessionCount.Checked = false;
            txtClassDesc.Text = "";
            if (cmbPerson.SelectedIndex < 0)
            {
                ptbPicture.Image = Resources.Emp;
                return;
            }
            // Writing the code fires txtPersonCode_TextChanged, which returns early because the
            // code already matches the selected person.
            txtPersonCode.Text = _persons[cmbPerson.SelectedIndex].Code;
            GetValidClasses();
            // The photo is looked up as <AppDirectory>/<SettingText06>/<ID>.jpg, e.g. person 42
            // gives 42.jpg; without that file the default image is shown.
            if (File.Exists(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06, (_persons[cmbPerson.SelectedIndex]).ID.ToString() + ".jpg")))
            {
                ptbPicture.ImageLocation = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06, (_persons[cmbPerson.SelectedIndex]).ID.ToString() + ".jpg");
                return;
            }
            ptbPicture.Image = Resources.Emp;
        }

        /// <summary>
        /// Lets the user select a person by typing an exact code; the first person with a matching
        /// code is selected, and any non-matching text clears the selection.
        /// </summary>
        private void txtPersonCode_TextChanged(object sender, EventArgs e)
        {
            if (cmbPerson.SelectedIndex > -1 && txtPersonCode.Text == _persons[cmbPerson.SelectedIndex].Code)
                return;

            bool passed = true;
            for (int i = 0; i < _persons.Count; i++)
            {
                if (_persons[i].Code == txtPersonCode.Text)
                {
                    cmbPerson.SelectedIndex = i;
                    passed = false;
                    break;
                }
            }

            if (passed) cmbPerson.SelectedIndex = -1;
        }

        /// <summary>
        /// The session-count box is shown only for PermanentCount or PrivateCount classes, and is
        /// checked only when the class has credit on the chosen date; HasCredit's description is
        /// shown either way.
        /// </summary>
        private void cmbPersonClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkConsiderSessionCount.Visible = false;
            chkConsiderSessionCount.Checked = false;
            if (cmbPersonClass.SelectedIndex < 0) return;
            if (_validClassOfPerson[cmbPersonClass.SelectedIndex].ValidateType == ValidateTypes.PermanentCount ||
                _validClassOfPerson[cmbPersonClass.SelectedIndex].ValidateType == ValidateTypes.PrivateCount)
                chkConsiderSessionCount.Visible = true;

            string desc;
            if (PersonClass.HasCredit(_validClassOfPerson[cmbPersonClass.SelectedIndex], txtWorkDate.Value, out desc))
                chkConsiderSessionCount.Checked = true;

            txtClassDesc.Text = desc;
        }

        /// <summary>
        /// Must run after cmbPerson has a valid selection, since it indexes _persons with it.
        /// </summary>
        private void GetValidClasses()
        {
            _classOfPerson = PersonClass.GetList(null, null, null, _persons[cmbPerson.SelectedIndex].ID);
            ShowValidityDate();
        }

        /// <summary>
        /// Rebuilds the list view and the class combo for the current date. The selected class is
        /// remembered by ID, not index, because the list is rebuilt and re-sorted.
        /// </summary>
        private void ShowValidityDate()
        {
            if (cmbPerson.SelectedIndex < 0 || _classOfPerson == null || _classOfPerson.Count == 0)
                return;

            int selectedValidClassId = cmbPersonClass.SelectedIndex < 0 ? -1 : _validClassOfPerson[cmbPersonClass.SelectedIndex].ID;

            lstClasses.Items.Clear();
            cmbPersonClass.Items.Clear();

            _validClassOfPerson = new List<PersonClass>();
            foreach (PersonClass item in _classOfPerson)
            {
                string desc;
                // Every class appears in the list view with its credit description, whether valid
                // or not; Tag holds the class ID.
                bool isValid = PersonClass.HasCredit(item, txtWorkDate.Value, out desc);
                string[] stockDetail = { item.ClassInfo.Name, Class.GetTypeText(item.ClassInfo.ClassType), item.ClassInfo.CreditType, desc };
                ListViewItem tmpListItem = new ListViewItem(stockDetail);
                tmpListItem.Tag = item.ID;

                lstClasses.Items.Add(tmpListItem);


                // A class without credit stays selectable when the person already has an entry for
                // it on this date. DisplayOrder is set to 0 on the shared object, so the change
                // lasts for later rebuilds too.
                if (!isValid)
                {
                    Work action = Work.Get(item.PersonInfo.ID, txtWorkDate.Value.Value, item.ID);
                    if (action != null) // بررسی اینکه آیا کلاسی که می خواهیم تایید کنیم با 
                    //کلاسی که اشتراک آن پایان یافته یکسان است یا خیر
                    {
                        item.DisplayOrder = 0;// این کلاس قبلاً استفاده شده است
                        isValid = true;
                    }
                }

                if (isValid)
                    _validClassOfPerson.Add(item);
            }

            // Example: A valid with DisplayOrder 2, B expired but already used today (DisplayOrder
            // becomes 0), C expired and unused; the combo gets B, A, and C shows only in the list
            // view. List.Sort is unstable, so equal orders may swap.
            _validClassOfPerson.Sort((x, y) => x.DisplayOrder.CompareTo(y.DisplayOrder));

            for (int i = 0; i < _validClassOfPerson.Count; i++)
            {
                cmbPersonClass.Items.Add(_validClassOfPerson[i].ClassInfo.Name);
                if (_validClassOfPerson[i].ID == selectedValidClassId)
                    cmbPersonClass.SelectedIndex = i;
            }

            if (_classOfPerson.Count == 0)
            {
                txtClassDesc.Text = "این شخص در حال حاضر هیچ اشتراکی ندارد";
                return;
            }

            if (cmbPersonClass.Items.Count == 0)
            {
                txtClassDesc.Text = "اشتراک های این شخص برای تاریخ مربوطه غیرفعال هستند";
                return;
            }

            // With no prior selection the first valid class is chosen, which fires
            // cmbPersonClass_SelectedIndexChanged to set the checkbox and description.
            if (cmbPersonClass.SelectedIndex < 0)
            {
                cmbPersonClass.SelectedIndex = 0;
                cmbPersonClass.Enabled = true;
                return;
            }

            cmbPersonClass.Enabled = true;
        }

        /// <summary>
        /// The add-person dialog gets a title only for the Club software. After a successful add
        /// the list is reloaded and its last entry is selected.
        /// </summary>
        private void btnAddContact_Click(object sender, EventArgs e)
        {
            string title = "";
            if ((ClubConfiguration.SelectedSoftware) == ValdaLor.Classes.Constants.Softwares.Club)
                title = "عضو جدید";

            MiviZo.Framework.PersonAddForm frm = new MiviZo.Framework.PersonAddForm(0, title);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _persons = Person.GetList();
                ComboHelpers.ControlHelpers.FillEntityCompletionCombo<Person>(_persons, ref cmbPerson);
                cmbPerson.SelectedIndex = cmbPerson.Items.Count - 1;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Validation runs first, through Validator_ValidatePro. In edit mode only the start time
        /// and description are written back.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!Validator.Validate()) return;

            string message = "";
            string messagePlus = @"به این دلیل که به صورت از دست دادن اشتراک می باشد و پس از حذف قابل باز گشت نیست";
            string code = "";

            if (_actionId > 0)
            {
                _action.StartTime = txtStartTime.GetTime();
                _action.Desc = txtDesc.Text;
                Work.Update(_action);
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
                return;
            }

            // An entry after the person's Validate date needs a Yes from the user to continue.
            if (txtWorkDate.Value > _persons[cmbPerson.SelectedIndex].Validate)
            {
                message = "این عضو بعد از تاریخ اشتراک وارد باشگاه شده است" + "\r\n" + "آیا با ثبت ورود موافقت می کنید؟";
                if (MessageBoxFa.Show(message, "توجه", ValdaLor.Controls.MessageBoxFaButtons.YesNo, ValdaLor.Controls.MessageBoxFaIcon.Question) != ValdaLor.Controls.MBFDialogResult.Yes)
                    return;
            }

            int personId = _persons[cmbPerson.SelectedIndex].ID;
            // An entry without an exit for this person and date blocks a second entry.
            var work1 = Work.GetWithoutExit(personId, txtWorkDate.Value.Value);
            if (work1 != null)
            {
                MessageBoxFa.Show("تنها یک بار در روز می توان برای هر عضو ورودی ثبت نمود", "توجه", ValdaLor.Controls.MessageBoxFaButtons.OK, ValdaLor.Controls.MessageBoxFaIcon.Information);
                return;
            }

            int personID = _persons[cmbPerson.SelectedIndex].ID;
            int personClassID = -1;
            if (cmbPersonClass.SelectedIndex >= 0) personClassID = _validClassOfPerson[cmbPersonClass.SelectedIndex].ID;

            // ID 0 marks a new record; Insert returns the real ID. Without a selected class the
            // link is null, and session counting is saved only when the box is both visible and
            // checked.
            Work action = new Work(0, "")
            {
                PersonInfo = new Person((_persons[cmbPerson.SelectedIndex]).ID, (_persons[cmbPerson.SelectedIndex]).Name),
                Date = txtWorkDate.Value.Value,
                StartTime = txtStartTime.GetTime(),
                EndTime = null,
                PersonClassInfo = (personClassID == -1) ? null : new PersonClass(personClassID, ""),
                SessionCounting = (chkConsiderSessionCount.Visible && chkConsiderSessionCount.Checked),
                Desc = txtDesc.Text,
                Holiday = false
            };
            action.ID = Work.Insert(action);

            // The SMS message text explains a missing class; otherwise the class is reloaded by ID
            // and passed on.
            if (_actionId == 0)
            {
                PersonClass personClass = null;

                if (_classOfPerson == null || _classOfPerson.Count == 0)
                    message = "این عضو هیچ کلاسی ندارد";
                else if (_validClassOfPerson == null || _validClassOfPerson.Count == 0)
                    message = "این کلاس بعد از تاریخ اشتراک وارد باشگاه شده است";
                else
                    personClass = PersonClass.Get(_validClassOfPerson[cmbPersonClass.SelectedIndex].ID);

                string smsResult = "";
                Work.SendEntrySMS(_persons[cmbPerson.SelectedIndex], action, personClass, message, true, ref smsResult);
            }

            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Replaces the default required check for three controls. For cmbPersonClass a class is
        /// required only when the session-count box is visible and checked, so an entry may be
        /// saved without a class.
        /// </summary>
        private void Validator_ValidatePro(object sender, ValdaLor.Controls.ValidateProEventArgs e)
        {
            var controlName = e.Control.Name;
            switch (controlName)
            {
                case "cmbPerson":
                    {
                        e.PerformDefault = false;
                        if (cmbPerson.Text == "" || cmbPerson.SelectedIndex == -1)
                        {
                            e.ErrorString = "لطفاً نام یک عضو را مشخص کنید";
                            e.ValidateOK = false;
                            return;
                        }
                    }
                    break;
                case "cmbPersonClass":
                    {
                        e.PerformDefault = false;
                        if (chkConsiderSessionCount.Visible &&
                            chkConsiderSessionCount.Checked &&
                            cmbPersonClass.SelectedIndex == -1)
                        {
                            e.ErrorString = "اعتبار این اشتراک در تاریخ مربوطه بر اساس تعداد جلسات می باشد و باید کلاس تعیین گردد";
                            e.ValidateOK = false;
                            return;
                        }
                    }
                    break;
                case "txtWorkDate":
                    {
                        e.PerformDefault = false;
                        if (!txtWorkDate.Value.HasValue)
                        {
                            e.ErrorString = "تاریخ مربوطه را مشخص کنید";
                            e.ValidateOK = false;
                            return;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer container that owns the validator extender, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The two class items are placeholders cleared on person selection; the
        /// session-count box starts hidden; btnSave and btnCancel act as the Enter and Escape
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryWorkForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnAddContact = new System.Windows.Forms.Button();
            this.ptbPicture = new System.Windows.Forms.PictureBox();
            this.lblClassDesc = new System.Windows.Forms.Label();
            this.txtClassDesc = new System.Windows.Forms.TextBox();
            this.cmbPersonClass = new System.Windows.Forms.ComboBox();
            this.grpClasses = new System.Windows.Forms.GroupBox();
            this.lstClasses = new System.Windows.Forms.ListView();
            this.colClassName = new System.Windows.Forms.ColumnHeader();
            this.colClassType = new System.Windows.Forms.ColumnHeader();
            this.colCreditType = new System.Windows.Forms.ColumnHeader();
            this.colClassDesc = new System.Windows.Forms.ColumnHeader();
            this.lblPersonClass = new System.Windows.Forms.Label();
            this.txtWorkDate = new ValdaLor.EasyDateTime();
            this.chkConsiderSessionCount = new System.Windows.Forms.CheckBox();
            this.txtStartTime = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
            this.cmbPerson = new ValdaLor.Controls.EasyCompletionComboBox();
            this.txtPersonCode = new System.Windows.Forms.TextBox();
            this.lblWorkDate = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblPerson = new System.Windows.Forms.Label();
            this.lblPersonCode = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Validator = new ValdaLor.Controls.ValidatorExtender(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbPicture)).BeginInit();
            this.grpClasses.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtDesc);
            this.groupBox1.Controls.Add(this.lblDesc);
            this.groupBox1.Controls.Add(this.btnAddContact);
            this.groupBox1.Controls.Add(this.ptbPicture);
            this.groupBox1.Controls.Add(this.lblClassDesc);
            this.groupBox1.Controls.Add(this.txtClassDesc);
            this.groupBox1.Controls.Add(this.cmbPersonClass);
            this.groupBox1.Controls.Add(this.grpClasses);
            this.groupBox1.Controls.Add(this.lblPersonClass);
            this.groupBox1.Controls.Add(this.txtWorkDate);
            this.groupBox1.Controls.Add(this.chkConsiderSessionCount);
            this.groupBox1.Controls.Add(this.txtStartTime);
            this.groupBox1.Controls.Add(this.cmbPerson);
            this.groupBox1.Controls.Add(this.txtPersonCode);
            this.groupBox1.Controls.Add(this.lblWorkDate);
            this.groupBox1.Controls.Add(this.lblStartTime);
            this.groupBox1.Controls.Add(this.lblPerson);
            this.groupBox1.Controls.Add(this.lblPersonCode);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(640, 478);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ورود";
            // 
            // txtDesc
            // 
            this.txtDesc.AcceptsReturn = true;
            this.txtDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDesc.Location = new System.Drawing.Point(17, 190);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDesc.Size = new System.Drawing.Size(476, 64);
            this.txtDesc.TabIndex = 15;
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(499, 193);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(51, 13);
            this.lblDesc.TabIndex = 14;
            this.lblDesc.Text = "توضیحات";
            // 
            // btnAddContact
            // 
            this.btnAddContact.Image = Resources.Add_13;
            this.btnAddContact.Location = new System.Drawing.Point(296, 30);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new System.Drawing.Size(21, 21);
            this.btnAddContact.TabIndex = 2;
            this.btnAddContact.UseVisualStyleBackColor = true;
            this.btnAddContact.Click += new System.EventHandler(this.btnAddContact_Click);
            // 
            // ptbPicture
            // 
            this.ptbPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ptbPicture.Cursor = System.Windows.Forms.Cursors.Default;
            this.ptbPicture.Image = Resources.Emp;
            this.ptbPicture.Location = new System.Drawing.Point(17, 30);
            this.ptbPicture.Name = "ptbPicture";
            this.ptbPicture.Size = new System.Drawing.Size(104, 104);
            this.ptbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ptbPicture.TabIndex = 93;
            this.ptbPicture.TabStop = false;
            // 
            // lblClassDesc
            // 
            this.lblClassDesc.AutoSize = true;
            this.lblClassDesc.Location = new System.Drawing.Point(499, 166);
            this.lblClassDesc.Name = "lblClassDesc";
            this.lblClassDesc.Size = new System.Drawing.Size(45, 13);
            this.lblClassDesc.TabIndex = 12;
            this.lblClassDesc.Text = "وضعیت";
            // 
            // txtClassDesc
            // 
            this.txtClassDesc.BackColor = System.Drawing.SystemColors.Info;
            this.txtClassDesc.Location = new System.Drawing.Point(17, 163);
            this.txtClassDesc.Name = "txtClassDesc";
            this.txtClassDesc.ReadOnly = true;
            this.txtClassDesc.Size = new System.Drawing.Size(476, 21);
            this.txtClassDesc.TabIndex = 13;
            this.txtClassDesc.TabStop = false;
            // 
            // cmbPersonClass
            // 
            this.cmbPersonClass.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbPersonClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPersonClass.Enabled = false;
            this.cmbPersonClass.FormattingEnabled = true;
            this.cmbPersonClass.Items.AddRange(new object[] {
            "کلاس ۱",
            "کلاس ۲"});
            this.cmbPersonClass.Location = new System.Drawing.Point(323, 138);
            this.cmbPersonClass.Name = "cmbPersonClass";
            this.Validator.SetRequired(this.cmbPersonClass, true);
            this.cmbPersonClass.Size = new System.Drawing.Size(170, 21);
            this.cmbPersonClass.TabIndex = 10;
            this.cmbPersonClass.SelectedIndexChanged += new System.EventHandler(this.cmbPersonClass_SelectedIndexChanged);
            // 
            // grpClasses
            // 
            this.grpClasses.Controls.Add(this.lstClasses);
            this.grpClasses.Location = new System.Drawing.Point(6, 260);
            this.grpClasses.Name = "grpClasses";
            this.grpClasses.Size = new System.Drawing.Size(628, 212);
            this.grpClasses.TabIndex = 16;
            this.grpClasses.TabStop = false;
            this.grpClasses.Text = "اشتراک ها";
            // 
            // lstClasses
            // 
            this.lstClasses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstClasses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colClassName,
            this.colClassType,
            this.colCreditType,
            this.colClassDesc});
            this.lstClasses.FullRowSelect = true;
            this.lstClasses.GridLines = true;
            this.lstClasses.HideSelection = false;
            this.lstClasses.Location = new System.Drawing.Point(6, 20);
            this.lstClasses.MultiSelect = false;
            this.lstClasses.Name = "lstClasses";
            this.lstClasses.RightToLeftLayout = true;
            this.lstClasses.Size = new System.Drawing.Size(616, 186);
            this.lstClasses.TabIndex = 0;
            this.lstClasses.UseCompatibleStateImageBehavior = false;
            this.lstClasses.View = System.Windows.Forms.View.Details;
            // 
            // colClassName
            // 
            this.colClassName.Text = "کلاس";
            this.colClassName.Width = 120;
            // 
            // colClassType
            // 
            this.colClassType.Text = "نوع";
            this.colClassType.Width = 90;
            // 
            // colCreditType
            // 
            this.colCreditType.Text = "نوع اعتبار";
            this.colCreditType.Width = 70;
            // 
            // colClassDesc
            // 
            this.colClassDesc.Text = "وضعیت";
            this.colClassDesc.Width = 300;
            // 
            // lblPersonClass
            // 
            this.lblPersonClass.AutoSize = true;
            this.lblPersonClass.Location = new System.Drawing.Point(499, 141);
            this.lblPersonClass.Name = "lblPersonClass";
            this.lblPersonClass.Size = new System.Drawing.Size(117, 13);
            this.lblPersonClass.TabIndex = 9;
            this.lblPersonClass.Text = "اشتراک";
            // 
            // txtWorkDate
            // 
            this.txtWorkDate.CalendarRightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtWorkDate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtWorkDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkDate.Location = new System.Drawing.Point(323, 84);
            this.txtWorkDate.Name = "txtWorkDate";
            this.Validator.SetRequired(this.txtWorkDate, true);
            this.txtWorkDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtWorkDate.Size = new System.Drawing.Size(170, 22);
            this.txtWorkDate.TabIndex = 6;
            this.txtWorkDate.UsePersianFormat = true;
            this.txtWorkDate.ValueChanged += new System.EventHandler(this.txtWorkDate_ValueChanged);
            // 
            // chkConsiderSessionCount
            // 
            this.chkConsiderSessionCount.AutoSize = true;
            this.chkConsiderSessionCount.Checked = true;
            this.chkConsiderSessionCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConsiderSessionCount.Location = new System.Drawing.Point(107, 140);
            this.chkConsiderSessionCount.Name = "chkConsiderSessionCount";
            this.chkConsiderSessionCount.Size = new System.Drawing.Size(210, 17);
            this.chkConsiderSessionCount.TabIndex = 11;
            this.chkConsiderSessionCount.Text = "کسر از تعداد جلسات";
            this.chkConsiderSessionCount.UseVisualStyleBackColor = true;
            this.chkConsiderSessionCount.Visible = false;
            // 
            // txtStartTime
            // 
            this.txtStartTime.ByDigit = false;
            this.txtStartTime.CaretVisible = true;
            this.txtStartTime.CaretWrapsAround = true;
            this.txtStartTime.ChopRunningText = false;
            this.txtStartTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtStartTime.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.txtStartTime.DeleteKeyShiftsTextLeft = true;
            this.txtStartTime.EscapeKeyRevertsValue = false;
            this.txtStartTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStartTime.ImmediateValueChange = true;
            this.txtStartTime.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.txtStartTime.KeepSelectedIncludesWhitespace = false;
            this.txtStartTime.KeepTokenSelected = false;
            this.txtStartTime.Location = new System.Drawing.Point(323, 111);
            this.txtStartTime.Mask = "00:00";
            this.txtStartTime.MilliDigitsCount = 0;
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.PromptChar = '0';
            this.txtStartTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStartTime.ShowClock = false;
            this.txtStartTime.ShowSeconds = false;
            this.txtStartTime.ShowUpDown = true;
            this.txtStartTime.Size = new System.Drawing.Size(170, 21);
            this.txtStartTime.SplitChars = null;
            this.txtStartTime.TabIndex = 8;
            this.txtStartTime.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.txtStartTime.Use24Hour = true;
            this.txtStartTime.UseMaxValueIfTooLarge = false;
            this.txtStartTime.ValuesCarryOver = false;
            this.txtStartTime.ValuesWrapAround = true;
            this.txtStartTime.ValuesWrapIfNoCarryRoom = true;
            this.txtStartTime.ValueTooLargeFixMode = ValdaLor.EasyMaskedTextBox.ValueFixMode.KeepExistingValue;
            this.txtStartTime.ValueTooSmallFixMode = ValdaLor.EasyMaskedTextBox.ValueFixMode.KeepExistingValue;
            // 
            // cmbPerson
            // 
            this.cmbPerson.FormattingEnabled = true;
            this.cmbPerson.HighlightMatches = false;
            this.cmbPerson.Location = new System.Drawing.Point(323, 30);
            this.cmbPerson.MatchingMethod = ValdaLor.Controls.StringMatchingMethod.UseRegexs;
            this.cmbPerson.Name = "cmbPerson";
            this.Validator.SetRequired(this.cmbPerson, true);
            this.cmbPerson.Size = new System.Drawing.Size(170, 21);
            this.cmbPerson.TabIndex = 1;
            this.cmbPerson.SelectedIndexChanged += new System.EventHandler(this.cmbPerson_SelectedIndexChanged);
            // 
            // txtPersonCode
            // 
            this.txtPersonCode.Location = new System.Drawing.Point(323, 57);
            this.txtPersonCode.Name = "txtPersonCode";
            this.txtPersonCode.Size = new System.Drawing.Size(170, 21);
            this.txtPersonCode.TabIndex = 4;
            this.txtPersonCode.TextChanged += new System.EventHandler(this.txtPersonCode_TextChanged);
            // 
            // lblWorkDate
            // 
            this.lblWorkDate.AutoSize = true;
            this.lblWorkDate.Location = new System.Drawing.Point(494, 87);
            this.lblWorkDate.Name = "lblWorkDate";
            this.lblWorkDate.Size = new System.Drawing.Size(32, 13);
            this.lblWorkDate.TabIndex = 5;
            this.lblWorkDate.Text = "تاریخ";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(505, 114);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(64, 13);
            this.lblStartTime.TabIndex = 7;
            this.lblStartTime.Text = "ساعت ورود";
            // 
            // lblPerson
            // 
            this.lblPerson.AutoSize = true;
            this.lblPerson.Location = new System.Drawing.Point(499, 33);
            this.lblPerson.Name = "lblPerson";
            this.lblPerson.Size = new System.Drawing.Size(58, 13);
            this.lblPerson.TabIndex = 0;
            this.lblPerson.Text = "نام عضو";
            // 
            // lblPersonCode
            // 
            this.lblPersonCode.AutoSize = true;
            this.lblPersonCode.Location = new System.Drawing.Point(499, 60);
            this.lblPersonCode.Name = "lblPersonCode";
            this.lblPersonCode.Size = new System.Drawing.Size(59, 13);
            this.lblPersonCode.TabIndex = 3;
            this.lblPersonCode.Text = "کد عضو";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(496, 496);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "ثبت";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(577, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Validator
            // 
            this.Validator.ValidatePro += new System.EventHandler<ValdaLor.Controls.ValidateProEventArgs>(this.Validator_ValidatePro);
            // 
            // EntryWorkForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 531);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 570);
            this.Name = "EntryWorkForm";
            this.Text = "ثبت ورود";
            this.Load += new System.EventHandler(this.EntryWorkForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbPicture)).EndInit();
            this.grpClasses.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created and wired in InitializeComponent; event handlers above depend on these
        /// names, and the validator switches on the control Name values.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtPersonCode;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblPerson;
        private System.Windows.Forms.Label lblPersonCode;
        private System.Windows.Forms.Label lblWorkDate;
        private ValdaLor.Controls.ValidatorExtender Validator;
        private ValdaLor.Controls.EasyCompletionComboBox cmbPerson;
        private ValdaLor.EasyMaskedTextBox.EasyTimePicker txtStartTime;
        private System.Windows.Forms.CheckBox chkConsiderSessionCount;
        private System.Windows.Forms.Label lblPersonClass;
        private System.Windows.Forms.ComboBox cmbPersonClass;
        private ValdaLor.EasyDateTime txtWorkDate;
        private System.Windows.Forms.GroupBox grpClasses;
        private System.Windows.Forms.ListView lstClasses;
        private System.Windows.Forms.ColumnHeader colClassName;
        private System.Windows.Forms.ColumnHeader colClassType;
        private System.Windows.Forms.ColumnHeader colCreditType;
        private System.Windows.Forms.ColumnHeader colClassDesc;
        private System.Windows.Forms.TextBox txtClassDesc;
        private System.Windows.Forms.Label lblClassDesc;
        private System.Windows.Forms.PictureBox ptbPicture;
        private System.Windows.Forms.Button btnAddContact;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Label lblDesc;
    }
}
