/*
 * Records a group entry for a set of checked members. On load the member list and class list are
 * filled, and choosing a class narrows the checked list to that class's members. Add validates,
 * makes a backup, disables the inputs and starts ThreadAdd on a separate thread. ThreadAdd goes
 * through the checked positions and skips a member who has expired (when chkExpiration is set),
 * who already has an open Work, or who has no class credit (when chkNotHasClass is set); every
 * other member gets a Work inserted and an entry SMS sent, and each member gets one result row.
 * _personList, _personClass and _classList are shared by the UI handlers and the worker, which
 * read them by matching positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Database;
using App.Helpers;
using ValdaLor.Controls;
using ValdaLor.Forms;
using ValdaLor.EasyMaskedTextBox;

namespace MiviZo.PersonManage
{
    public partial class EntryGroupAddForm : LocalForm
    {
        /// <summary>
        /// Holds the members given to the checked list; the worker reads it by checked position, so
        /// it has to stay in the order passed to SetData.
        /// </summary>
        private  Person[] _personList = new Person[] { };
        /// <summary>
        /// Position 0 is the placeholder added on load, so cboClass.SelectedIndex can index this
        /// list directly.
        /// </summary>
        List<Class> _classList = new List<Class>();
        /// <summary>
        /// Null when no class is chosen; otherwise entry i is the PersonClass of _personList entry
        /// i, because both are built from the same loop.
        /// </summary>
        List<PersonClass> _personClass = null;

        public EntryGroupAddForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// A null or empty member list closes the form at once. The placeholder class goes in
        /// before the database classes so that combo index 0 means no class, and setting
        /// SelectedIndex to 0 raises cboClass_SelectedIndexChanged, which fills the checked list.
        /// </summary>
        private void EntryGroupAdd_Load(object sender, EventArgs e)
        {
            // With EnterDateLanguage equal to 1, the Persian date format set in the designer is
            // switched off.
            if (ValdaLor.Code.Utils.DisplayData.EnterDateLanguage == 1)
                easyDateTime1.UsePersianFormat = false;
            timePicker1.Value = DateTime.Now;

            easyDateTime1.Value = DateTime.Today;

            var personList = Person.GetList();

            if (personList == null || personList.Count == 0)
            {
                MessageBoxFa.Show(Resources2.StringTable.Lookup(1579218386 << 2 ^ 2022308360), Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976309546), MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                Close();
                return;
            }

            _personList = personList.ToArray();

            #region پر کردن کلاس های موجود

            _classList.Add(new Class(0, Resources2.StringTable.Lookup(691493367 ^ 691994163)));
            //پر کردن کلاس های موجود
            _classList.AddRange(Class.GetList());
            foreach (Class cls in _classList)
            {
                cboClass.Items.Add(cls.Name);
            }
            cboClass.SelectedIndex = 0;

            #endregion
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Undoes what Add and the worker changed: selections, progress and results are cleared,
        /// the inputs are enabled again, and the class choice goes back to position 0.
        /// </summary>
        private void btnAgin_Click(object sender, EventArgs e)
        {
            //غیرانتخاب کردن همه آیتم های انتخاب شده در لیست
            listCheckedBox1.DeselectAll();
            progressBar1.Value = 0;
            easyGroupBox1.Enabled = easyGroupBox2.Enabled = btnAdd.Enabled = true;
            lvResult.Items.Clear();
            cboClass.SelectedIndex = 0;

        }

        /// <summary>
        /// Index 0 or none drops the class link and reloads every member. Any other index loads
        /// that class's PersonClass records and takes each one's PersonInfo in the same order.
        /// chkHasClass follows the choice, and both the validator and the worker read it.
        /// </summary>
        private void cboClass_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (cboClass.SelectedIndex <= 0)
            {
                chkHasClass.Checked = false;
                _personClass = null;
                _personList = Person.GetList().ToArray();
            }
            else
            {
                chkHasClass.Checked = true;
                _personClass = PersonClass.GetList(null, null, _classList[cboClass.SelectedIndex].ID, null);

                List<Person> persons = new List<Person>();
                foreach (var pc in _personClass)
                {
                    persons.Add(pc.PersonInfo);
                }
                _personList = persons.ToArray();
            }

            listCheckedBox1.SetData(_personList);
        }

        /// <summary>
        /// The worker thread calls this, so it re-enters itself on the UI thread through Invoke and
        /// returns the value read there.
        /// </summary>
        private int GetClassIndex()
        {
            if (cboClass.InvokeRequired)
                return (int)cboClass.Invoke(new Func<int>(GetClassIndex));
            return cboClass.SelectedIndex;

        }

        private bool GetHasClass()
        {
            if (chkHasClass.InvokeRequired)
                return (bool)chkHasClass.Invoke(new Func<bool>(GetHasClass));
            return chkHasClass.Checked;

        }

        /// <summary>
        /// The validator and the empty-selection check come before the backup, so a rejected
        /// attempt changes nothing. The progress maximum equals the checked count, which matches
        /// the one StepIt that ThreadAdd makes per member.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            listCheckedBox1.TxtSearch.Text = "";
            if (!runValidation1.Validate())
            {
                return;
            }

            if (listCheckedBox1.CheckedList.CheckedIndices.Count == 0)
            {
                MessageBoxFa.Show(Resources2.StringTable.Lookup(-327712997 >> 2 ^ -82566598), Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458443168), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }

            DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.Eight);
            easyGroupBox2.Enabled = easyGroupBox1.Enabled = btnCancel.Enabled = btnAdd.Enabled = btnAgin.Enabled = false;


            progressBar1.Value = 0;
            progressBar1.Maximum = listCheckedBox1.CheckedList.CheckedIndices.Count;
            Thread th = new Thread(ThreadAdd);
            th.Start();

        }


        /// <summary>
        /// Handles only the date box and the class combo and turns off the default check for both.
        /// For example, the combo fails when chkHasClass has been ticked by hand while the
        /// placeholder at index 0 is selected.
        /// </summary>
        private void RunValidation1ValidatePro(object sender, ValidateProEventArgs e)
        {
            string ctr = e.Control.Name;
            switch (ctr)
            {
                case "easyDateTime1":
                    {
                        e.PerformDefault = false;
                        if (!easyDateTime1.Value.HasValue)
                        {
                            e.ErrorString = Resources2.StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591731473);
                            e.ValidateOK = false;
                        }
                    }
                    break;
                case "cboClass":
                    {
                        e.PerformDefault = false;
                        if (cboClass.SelectedIndex < 1 && chkHasClass.Checked)
                        {
                            e.ErrorString = Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -422665646);
                            e.ValidateOK = false;
                        }
                    }
                    break;
            }
        }

        //بر می گرداند که کاربر هنوز درحال ثبت اعضا است یا خیر
        private bool GetBtnCancelEnabled()
        {
            // btnCancel is disabled from Add until the worker ends, so its Enabled state serves as
            // the busy flag.
            if (btnCancel.InvokeRequired)
                return (bool)btnCancel.Invoke(new Func<bool>(GetBtnCancelEnabled));
            return btnCancel.Enabled;

        }


        private void EntryGroupAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            //در صورتی که کاربر برنامه در حال ثبت ورودی باشد قادر به بستن فرم نباشد
            if (!GetBtnCancelEnabled())
                e.Cancel = true;
        }

        /// <summary>
        /// Runs off the UI thread, so the class index and the class flag are read once through
        /// Invoke before the loop. workID starts at the value from Work.GetMaxID() and goes up by
        /// one for each inserted Work; for example, 40 gives 40, 41 and 42 for three inserts.
        /// </summary>
        private void ThreadAdd()
        {
            string commnet = "";
            int row = 0;
            List<Work> workList = Work.GetLast24H(null);
            // Only Works with no EndTime count as open; a member found among them is skipped so
            // that no second entry is made.
            workList = workList.FindAll(w => !w.EndTime.HasValue);

            ValdaLor.Code.Utils.OpenConnection();
            int workID = Work.GetMaxID();
            int classIndex = GetClassIndex();
            bool hasClass = GetHasClass();
            foreach (int itemIndex in listCheckedBox1.CheckedList.CheckedIndices)
            {
                commnet = "";
                //نگهداری شی پرسن آیتم بنابراین در اینجا نیازی به زمان بر بودن برنامه به جهت پرس و جوی پرسن نیست
                Person person = _personList[itemIndex];

                // Columns are row number, name, class, status and SMS log; class and log stay
                // empty unless a Work is inserted.
                string[] data =
                {
                 (++row).ToString(),
                 person.Name,
                 "",
                 Resources2.StringTable.Lookup(1712808650 ^ 1713197992),
                 ""
                };

                //اعتبار پرسن منقضی شده است
                if (easyDateTime1.Value > person.Validate)
                {
                    // An expired member always gets this comment for the SMS, but is skipped only
                    // when chkExpiration is checked.
                    commnet = Resources2.StringTable.Lookup(~1658311210 ^ -1658708831);
                    if (chkExpiration.Checked)
                    {
                        data[3] = Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2081125188);
                        FormHelper.AddRow(lvResult, data, null);
                        FormHelper.StepIt(progressBar1);
                        continue;
                    }
                }

                int work = -1;
                string desc;

                if (workList.FindIndex(w => w.PersonInfo.ID == person.ID) > -1)
                {
                    data[3] = Resources2.StringTable.Lookup(1924645028 << 4 ^ 729168818);
                    FormHelper.AddRow(lvResult, data, null);
                    FormHelper.StepIt(progressBar1);
                    continue;
                }

                #region ایجاد وقت برای پرسن
                // Credit is checked before the insert so the new Work can be tied to the member's
                // class, and a member without credit is skipped (chkNotHasClass) before anything is
                // saved; class index 0 is the "all" entry and has no PersonClass.
                if (hasClass && classIndex > 0)
                {
                    // work becomes the PersonClass ID when the member has credit on the chosen
                    // date, otherwise -1; desc is not read afterwards.
                    work = PersonClass.HasCredit(_personClass[itemIndex], easyDateTime1.Value, out desc) ?
                    _personClass[itemIndex].ID : -1;

                    if (chkNotHasClass.Checked && work <= 0)
                    {
                        data[3] = Resources2.StringTable.Lookup(1511300783 ^ 1511959613);
                        FormHelper.AddRow(lvResult, data, null);
                        FormHelper.StepIt(progressBar1);
                        continue;
                    }

                    if (work <= 0)
                        commnet = Resources2.StringTable.Lookup(1579218386 << 2 ^ 2022342476);
                }

                // The && stops at work > 0, so _personClass, which is null without a class, is
                // read only when a credited class link exists.
                bool sessionCountingType =
                       work > 0 &&
                       (_personClass[itemIndex].ValidateType == ValidateTypes.PermanentCount
                       || _personClass[itemIndex].ValidateType == ValidateTypes.PrivateCount);

                Work workInfo = new Work(workID, null)
                {
                    PersonInfo = new Person(person.ID, person.Name),
                    Date = easyDateTime1.Value.Value,
                    StartTime = timePicker1.GetTime(),
                    EndTime = null,
                    PersonClassInfo = work == -1 ? null : new PersonClass(work, null),
                    SessionCounting = sessionCountingType,
                    Desc = txtDesc.Text,
                    Holiday = false
                };

                // The ID goes up only for inserted Works, so skipped members use no ID.
                workID += 1;
                Work.InsertPartial(workInfo);

                #endregion

                PersonClass personClass = null;
                // Without a class link the comment is replaced and the class column stays empty;
                // with one, the full PersonClass is loaded for the SMS.
                if (work == -1)
                    commnet = Resources2.StringTable.Lookup(1994105257 ^ 1993446235);
                else
                {
                    personClass = PersonClass.Get(work);
                    data[2] = _classList[classIndex].Name;
                }

                string log = "";
                // log receives the SMS result text that fills the last column.
                Work.SendEntrySMS(person, workInfo, personClass, commnet, true, ref log);
                data[4] = log;
                FormHelper.AddRow(lvResult, data, null);
                FormHelper.StepIt(progressBar1);

            }

            // Enabling Cancel again ends the busy state so the form can close; btnAdd and the
            // input groups stay disabled until btnAgin resets them.
            DatabaseHelper.MainConnection.Close();
            FormHelper.SetEnabled(btnCancel, true);
            FormHelper.SetEnabled(btnAgin, true);
        }
    }
}
