/*
 * Runs a quick attendance screen where each visit is either recorded as an entry or closed as an
 * exit. A person is chosen in the combo box, or found by typing their RFID. Choosing a person
 * loads their class registrations, and only those with remaining credit, or with a visit already
 * on the chosen date, are offered in the class combo. RegisterWork then closes the person's open
 * visit from the last 24 hours if there is one; otherwise it runs the membership and credit
 * checks, whose outcome is set per error type in WorkSettings, and inserts a new visit. The code
 * indexes persons by personComboBox.SelectedIndex and validPersonClasses by
 * classComboBox.SelectedIndex, so each list must stay in the same order as its combo. The grid
 * below the entry panel lists the last 24 hours of visits and offers exit, edit, delete and
 * exit-all actions on them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ComboHelpers;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using Formatting;

namespace MiviZo.PersonManage
{
    public class QuickWorkAddForm : LocalForm
    {
        #region Fields
        /// <summary>
        /// Visits from the last 24 hours shown in listView1; RefreshWorks reloads it.
        /// </summary>
        private List<Work> works;
        /// <summary>
        /// Same order as personComboBox's items, because handlers read
        /// persons[personComboBox.SelectedIndex]; reloaded whenever the combo is refilled.
        /// </summary>
        private List<Person> persons;
        /// <summary>
        /// Every class registration of the selected person, including ones with no credit left;
        /// RegisterWork checks its count to detect a person with no classes at all.
        /// </summary>
        private List<PersonClass> personClasses;
        /// <summary>
        /// The subset of personClasses offered in classComboBox, in combo order; rebuilt by
        /// FillPersonClasses and null until a person has first been selected.
        /// </summary>
        private List<PersonClass> validPersonClasses;
        /// <summary>
        /// Together with lastPersonId, this drives the six-second repeat guard in RegisterWork; it
        /// starts at a fixed past moment so the first scan is never throttled.
        /// </summary>
        private DateTime lastRegisterTime = new DateTime(2020, 1, 1);
        /// <summary>
        /// ID of the person last passed to RegisterWork; its default of 0 matches no real person.
        /// </summary>
        private int lastPersonId;

        private IContainer components;
        private ValidatorExtender validator;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel totalCountLabel;
        private SplitContainer splitContainer;
        private GroupBox entryGroupBox;
        private ToolStrip toolStrip;
        private Button addPersonButton;
        private PictureBox personPictureBox;
        private Label creditLabel;
        private TextBox creditTextBox;
        private ComboBox classComboBox;
        private GroupBox classesGroupBox;
        private ListView classesListView;
        private ColumnHeader classNameColumnHeader;
        private ColumnHeader classTypeColumnHeader;
        private ColumnHeader creditTypeColumnHeader;
        private ColumnHeader creditAmountColumnHeader;
        private Label classLabel;
        private ValdaLor.EasyDateTime dateBox;
        private CheckBox sessionCountingCheckBox;
        private ValdaLor.EasyMaskedTextBox.EasyTimePicker timePicker;
        private EasyCompletionComboBox personComboBox;
        private TextBox rfidTextBox;
        private Label dateLabel;
        private Label timeLabel;
        private Label personLabel;
        private Label rfidLabel;
        protected EasyListView listView1;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn9;
        private OLVColumn olvColumn10;
        private OLVColumn olvColumn2;
        private OLVColumn olvColumn3;
        private OLVColumn olvColumn4;
        private OLVColumn olvColumn5;
        private OLVColumn olvColumn6;
        private OLVColumn olvColumn7;
        private OLVColumn olvColumn8;
        private OLVColumn olvColumn11;
        private ToolStripButton exitButton;
        private ToolStripButton editExitButton;
        private ToolStripButton deleteButton;
        private Button registerButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripStatusLabel separatorStatusLabel;
        private ToolStripStatusLabel activeCountLabel;
        private ToolStripButton editEntryButton;
        private EasyToolTip toolTip;
        private ToolStripButton settingsButton;
        private ToolStripButton exitAllButton;
        #endregion

        #region Constructors
        public QuickWorkAddForm()
        {
            InitializeComponent();

            // Fonts are assigned after InitializeComponent so the configured software font
            // replaces the designer's font settings.
            classesListView.Font = toolStrip.Font = statusStrip.Font = Utils.DisplayData.SoftwareFont;
            registerButton.Font = Utils.DisplayData.SoftwareFont;
            listView1.Font = Utils.DisplayData.SoftwareFont;
            classesListView.Font = Utils.DisplayData.SoftwareFont;

            // Must run after InitializeComponent, because it walks the columns the designer adds
            // to listView1.
            InitializeListView1();
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Runs on every activation, including the return from the dialogs this form opens, so
        /// people and visits added elsewhere appear without reopening the form.
        /// </summary>
        private void QuickWorkAddForm_Activated(object sender, EventArgs e)
        {
            persons = Person.GetList();
            ControlHelpers.FillEntityCompletionCombo(persons, ref personComboBox);
            RefreshWorks();
        }

        /// <summary>
        /// Assigns each grid column a text converter, chosen by the column's Tag: "1" formats a
        /// DateTime, "2" passes an int to Zaman.GetTime, "3" formats a double with true, and "4"
        /// maps an int to an option label. A null value always gives an empty cell.
        /// </summary>
        private void InitializeListView1()
        {
            for (int i = 0; i < listView1.Columns.Count; i++)
            {
                var column = listView1.GetColumn(i);
                if (column.Tag != null)
                {
                    switch (column.Tag.ToString())
                    {
                        case "2":
                            column.AspectToStringConverter = delegate(object x)
                                {
                                    return x == null ? "" : Zaman.GetTime((int)x);
                                };
                            break;
                        case "1":
                            column.AspectToStringConverter = delegate(object x)
                                {
                                    return x == null ? "" : DateFormatter.Convert((DateTime)x);
                                };
                            break;
                        case "3":
                            column.AspectToStringConverter = delegate(object x)
                                {
                                    return x == null ? "" : ((double)x).ToNumberStringList(true);
                                };
                            break;
                        case "4":
                            column.AspectToStringConverter = delegate(object x)
                                {
                                    return x == null ? "" : ControlHelpers.GetOptionLabel((int)x);
                                };
                            break;
                    }
                }
                // Columns with no Tag, or with an unrecognized Tag, get a converter that picks the
                // format from the value's runtime type: dates and doubles are formatted as above,
                // booleans become a yes/no word, and anything else is rendered with Persian
                // digits.
                if (column.AspectToStringConverter == null)
                {
                    listView1.GetColumn(i).AspectToStringConverter = delegate(object x)
                        {
                            if (x == null)
                                return "";
                            else
                            {
                                if (x is DateTime)
                                    return DateFormatter.Convert((DateTime)x);
                                else if (x is Double)
                                    return ((double)x).ToNumberStringList(false);
                                else if (x is Boolean)
                                    return (bool)x ? "بله" : "خیر";
                                else
                                    return DateFormatter.ToPersianDigits(x.ToString());
                            }
                        };
                }
            }
        }

        private void QuickWorkAddForm_Load(object sender, EventArgs e)
        {
            // A setting of 1 switches the date box away from Persian format; any other value keeps
            // the designer default.
            if (Utils.DisplayData.EnterDateLanguage == 1)
                dateBox.UsePersianFormat = false;

            timePicker.Value = DateTime.Now;
            dateBox.Value = DateTime.Today;

            // Loads the flags used later by HandleError and ResetInput, so it must run before any
            // registration.
            WorkSettings.Read();
        }

        private void RefreshWorks()
        {
            // Passes null instead of a person ID, unlike RegisterWork, to fetch the visits of
            // everyone.
            works = Work.GetLast24H(null);
            listView1.SetObjects(works);
            // The active count is the number of visits with no EndTime yet. Counts are cast to
            // double only to use the ToNumberString formatter.
            activeCountLabel.Text = string.Format("حضور فعال: {0} نفر", ((double)works.Where(w => !w.EndTime.HasValue).Count()).ToNumberString(false));
            totalCountLabel.Text = string.Format("مجموع حضور: {0} نفر", ((double)works.Count).ToNumberString(false));
            listView1.Refresh();
        }

        private void personComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the class state first, so a deselected person leaves no stale classes or
            // credit text behind.
            classesListView.Items.Clear();
            classComboBox.Items.Clear();
            classComboBox.SelectedIndex = -1;
            classComboBox.Enabled = false;
            sessionCountingCheckBox.Checked = false;
            creditTextBox.Text = "";
            if (personComboBox.SelectedIndex < 0)
            {
                personPictureBox.Image = Properties.Resources.Emp;
                return;
            }
            timePicker.Value = DateTime.Now;
            // Writing the RFID box fires rfidTextBox_TextChanged, which returns at once because
            // the text now matches the selected person's RFID.
            rfidTextBox.Text = persons[personComboBox.SelectedIndex].RFID;
            // FillPersonClasses then finds classComboBox empty, so no earlier class selection is
            // carried over from the previous person.
            LoadPersonClasses();
            // The photo is read from a file named by the person's ID with a .jpg extension; when
            // no such file exists, the default image is shown.
            if (File.Exists(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06, persons[personComboBox.SelectedIndex].ID + ".jpg")))
                personPictureBox.ImageLocation = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06, persons[personComboBox.SelectedIndex].ID + ".jpg");
            else
                personPictureBox.Image = Properties.Resources.Emp;
        }

        private void rfidTextBox_TextChanged(object sender, EventArgs e)
        {
            // && binds tighter than ||, so this returns either when the text already equals the
            // selected person's RFID or when the text is blank. The blank case keeps ResetInput's
            // clearing of the box from deselecting the person.
            if (personComboBox.SelectedIndex > -1 && rfidTextBox.Text == persons[personComboBox.SelectedIndex].RFID || rfidTextBox.Text.Trim() == "")
                return;

            bool notFound = true;
            // A linear search stops at the first person whose RFID matches exactly, so if two
            // people share an RFID the one listed first wins.
            for (var i = 0; i < persons.Count; i++)
            {
                if (persons[i].RFID == rfidTextBox.Text)
                {
                    personComboBox.SelectedIndex = i;
                    notFound = false;
                    break;
                }
            }
            // With no match the person is deselected, which clears the class panel and restores
            // the default photo.
            if (notFound)
                personComboBox.SelectedIndex = -1;
        }

        private void classComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            sessionCountingCheckBox.Visible = false;
            sessionCountingCheckBox.Checked = false;

            if (classComboBox.SelectedIndex < 0)
                return;

            // The session-counting box is shown only for the two count-based validation types.
            if (validPersonClasses[classComboBox.SelectedIndex].ValidateType == ValidateTypes.PermanentCount || validPersonClasses[classComboBox.SelectedIndex].ValidateType == ValidateTypes.PrivateCount)
            {
                sessionCountingCheckBox.Visible = true;
            }

            string creditAmount;
            // The box is ticked when the class still has credit on the chosen date. The credit
            // text is updated in every case, with whatever amount HasCredit returns.
            if (PersonClass.HasCredit(validPersonClasses[classComboBox.SelectedIndex], dateBox.Value, out creditAmount))
                sessionCountingCheckBox.Checked = true;

            creditTextBox.Text = creditAmount;
        }

        private void LoadPersonClasses()
        {
            // Always reloads the registrations from the database; RegisterWork calls it again
            // after inserting a visit, so the credit shown reflects the new session.
            personClasses = PersonClass.GetList(null, null, null, persons[personComboBox.SelectedIndex].ID);
            FillPersonClasses();
        }

        private void FillPersonClasses()
        {
            if (personComboBox.SelectedIndex < 0 || personClasses == null)
                return;

            // The current class is remembered by ID rather than by index, because the rebuild and
            // sort below can change its position.
            int selectedId = classComboBox.SelectedIndex < 0 ? -1 : validPersonClasses[classComboBox.SelectedIndex].ID;

            classesListView.Items.Clear();
            classComboBox.Items.Clear();
            validPersonClasses = new List<PersonClass>();
            foreach (var selectDemandClass in personClasses)
            {
                string creditAmount;
                bool hasCredit = PersonClass.HasCredit(selectDemandClass, dateBox.Value, out creditAmount);
                var ltwItem = new ListViewItem(new[] { selectDemandClass.ClassInfo.Name, Class.GetTypeText(selectDemandClass.ClassInfo.ClassType), selectDemandClass.ClassInfo.CreditType, creditAmount }) { Tag = selectDemandClass.ID };

                classesListView.Items.Add(ltwItem);

                // A registration with no credit is still offered if the person already has a visit
                // for it on the chosen date. Its DisplayOrder is set to 0, which puts it ahead of
                // any class with a higher order after the sort.
                if (!hasCredit)
                {
                    var work = Work.Get(selectDemandClass.PersonInfo.ID, dateBox.Value.Value, selectDemandClass.ID);
                    if (work != null)
                    {
                        selectDemandClass.DisplayOrder = 0;
                        hasCredit = true;
                    }
                }

                if (hasCredit)
                    validPersonClasses.Add(selectDemandClass);
            }
            // Sorting must finish before the combo is filled, so combo index i matches
            // validPersonClasses[i].
            validPersonClasses.Sort((x, y) => x.DisplayOrder.CompareTo(y.DisplayOrder));
            foreach (var p in validPersonClasses)
            {
                classComboBox.Items.Add(p.ClassInfo.Name);
                if (p.ID == selectedId)
                {
                    // Setting SelectedIndex fires classComboBox_SelectedIndexChanged, which
                    // refreshes the session checkbox and the credit text.
                    classComboBox.SelectedIndex = classComboBox.Items.Count - 1;
                }
            }

            // The two messages overwrite the credit text and leave the class combo disabled. "No
            // classes" is checked before "no credit left".
            if (personClasses.Count == 0)
            {
                creditTextBox.Text = "در این ثبت نام، کلاسی تعریف نشده است";
                return;
            }
            if (classComboBox.Items.Count == 0)
            {
                creditTextBox.Text = "اعتبار/تعداد جلسات باقی مانده برای این ثبت نام، پایان پذیرفته است";
                return;
            }
            // If no earlier selection was restored, the first class in sort order is selected. The
            // combo is enabled on both branches.
            if (classComboBox.SelectedIndex < 0)
            {
                classComboBox.SelectedIndex = 0;
                classComboBox.Enabled = true;
            }
            else
                classComboBox.Enabled = true;
        }

        private void addPersonButton_Click(object sender, EventArgs e)
        {
            // The second argument to PersonAddForm depends on which software edition is
            // configured; for other editions it is an empty string.
            string type = (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club ? "ثبت نام رزرو آنلاین" : "");
            var fm1 = new MiviZo.Framework.PersonAddForm(0, type);
            if (fm1.ShowDialog() == DialogResult.OK)
            {
                persons = Person.GetList();
                ControlHelpers.FillEntityCompletionCombo(persons, ref personComboBox);
                // After a successful add, the list is reloaded and the last entry of the refilled
                // combo is selected, which in turn loads that person's classes.
                personComboBox.SelectedIndex = (personComboBox.Items.Count - 1);
            }
        }

        private void rfidTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter with a non-blank RFID triggers registration, so keys typed while entering
            // the ID do nothing.
            if (e.KeyData != Keys.Enter || rfidTextBox.Text.Trim() == "")
                return;

            RegisterWork();
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            RegisterWork();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            // Reads the first selected row; the toolbar buttons are enabled only while a row is
            // selected.
            var work = (Work)listView1.SelectedObjects[0];

            // A visit that already has an exit time only gets a notice; the exit dialog opens only
            // for open visits.
            if (work.EndTime.HasValue)
            {
                var point = new Point(listView1.Width / 2, listView1.Height / 2);
                toolTip.Show("این رکورد ثبت شده است", listView1, point, 5000);
            }
            else
            {
                var fmExitWork = new ExitWorkForm(work.ID);
                if (fmExitWork.ShowDialog() == DialogResult.OK)
                {
                    RefreshWorks();
                }
            }
        }

        private void editEntryButton_Click(object sender, EventArgs e)
        {
            int workId = ((Work)listView1.SelectedObjects[0]).ID;
            var fmEntryWork = new EntryWorkForm(workId);
            if (fmEntryWork.ShowDialog() == DialogResult.OK)
            {
                RefreshWorks();
            }
        }

        private void editExitButton_Click(object sender, EventArgs e)
        {
            var work = (Work)listView1.SelectedObjects[0];

            // The reverse of exitButton_Click: editing the exit is allowed only when an exit time
            // is already recorded. Both buttons open the same ExitWorkForm.
            if (!work.EndTime.HasValue)
            {
                var point = new Point(listView1.Width / 2, listView1.Height / 2);
                toolTip.Show("خروج این رکورد ثبت نگردیده است", listView1, point, 5000);
            }
            else
            {
                var fmExitWork = new ExitWorkForm(work.ID);
                if (fmExitWork.ShowDialog() == DialogResult.OK)
                {
                    RefreshWorks();
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            var work = (Work)listView1.SelectedObjects[0];

            // && short-circuits, so the confirmation box is shown only when Work.CanDelete reports
            // the record as deletable.
            if (Work.CanDelete(work.ID) == DeleteStates.OK &&
                MessageBoxFa.Show("آیا از حذف این رکورد اطمینان دارید؟", "هشدار", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
            {
                Work.Delete(work, false);
                RefreshWorks();
            }
        }

        private void ResetInput(bool success)
        {
            // Clearing the RFID box does not deselect the person, because the TextChanged handler
            // ignores blank text.
            rfidTextBox.Text = "";
            rfidTextBox.Focus();
            if (success)
            {
                if (WorkSettings.PlayOk)
                    WorkSettings.PlayOkAlarm();
                RefreshWorks();
            }
        }

        /// <summary>
        /// Each error type has its own flags in WorkSettings.Errors: column 0 shows the message
        /// over the given control, column 2 plays the error alarm, and column 1 resets the input.
        /// It returns true only when column 1 is set, which tells the caller to abandon the
        /// registration.
        /// </summary>
        private bool HandleError(WorkErrorTypes errorType, string message, Control control, int duration)
        {
            if (WorkSettings.Errors[(int)errorType, 0])
            {
                var point = new Point(control.Width / 2, control.Height / 2);
                toolTip.Show(message, control, point, duration);
            }
            if (WorkSettings.Errors[(int)errorType, 2])
                WorkSettings.PlayErrorAlarm();
            if (WorkSettings.Errors[(int)errorType, 1])
            {
                ResetInput(false);
                return true;
            }
            return false;
        }

        private void RegisterWork()
        {
            // HandleError returns false when the configured action for this error is not "reset".
            // Registration still stops here, because persons[-1] below would throw.
            if (personComboBox.Text == "" || personComboBox.SelectedIndex == -1)
            {
                HandleError(WorkErrorTypes.NotValidPerson, "شخصی انتخاب نگردیده است‌!", rfidTextBox, 5000);
                return;
            }

            // The class ID is -1 when no class is selected; the new visit gets a class only when
            // the ID is positive.
            int personId = persons[personComboBox.SelectedIndex].ID;

            int personClassId = classComboBox.SelectedIndex < 0 ? -1 : validPersonClasses[classComboBox.SelectedIndex].ID;
            // Repeat guard: if the same person registers again within 6 seconds, the attempt is
            // dropped. For example, a scan 4 seconds after the last one is rejected, while one 7
            // seconds later goes on and would record an exit.
            if (lastPersonId == personId)
            {
                var timeSpan = DateTime.Now - lastRegisterTime;
                if (timeSpan.TotalSeconds < 6)
                {
                    var point = new Point(rfidTextBox.Width / 2, rfidTextBox.Height / 2);
                    toolTip.Show("تردد قبلی خود را ثبت کرده‌اید!", rfidTextBox, point, 5000);
                    ResetInput(false);
                    return;
                }
            }

            string validateError = "";

            // The time and person are stored before the checks below, so an attempt that a check
            // later stops still starts a new 6-second window.
            lastRegisterTime = DateTime.Now;

            lastPersonId = personId;

            var last24Hs = Work.GetLast24H(persons[personComboBox.SelectedIndex].ID);

            // An open visit from the last 24 hours turns this registration into an exit; only when
            // there is none does the code create a new entry.
            var last24H = Work.GetWithoutExit(last24Hs);

            if (last24H != null)
            {
                last24H.EndTime = timePicker.GetTime();
                Work.Update(last24H);
                Work.SendExitSMS(persons[personComboBox.SelectedIndex], last24H, true);

                var point = new Point(rfidTextBox.Width / 2, rfidTextBox.Height / 2);
                toolTip.Show("خروج شما با موفقیت ثبت گردید.", rfidTextBox, point, 5000);
                ResetInput(true);
            }
            else
            {
                // Unless HandleError asks for a reset, a failed check does not stop registration.
                // The visit is still inserted, and the last failing message is passed to the entry
                // SMS.
                if (dateBox.Value > persons[personComboBox.SelectedIndex].Validate)
                {
                    validateError = "عضویت باشگاهی شما پایان پذیرفته است";
                    if (HandleError(WorkErrorTypes.ExpireMembership, validateError, personComboBox, 5000))
                        return;
                }

                if (personClasses.Count == 0)
                {
                    validateError = "در این ثبت نام، کلاسی تعریف نشده است";
                    if (HandleError(WorkErrorTypes.WithoutRegister, validateError, classComboBox, 5000))
                        return;
                }

                // When no class is valid and the flow continues, no class is selected, so
                // personClassId stays -1 and the visit is saved with no class.
                if (validPersonClasses == null || validPersonClasses.Count == 0)
                {
                    validateError = "اعتبار/تعداد جلسات باقی مانده برای این ثبت نام، پایان پذیرفته است";
                    if (HandleError(WorkErrorTypes.ExpireRegisters, validateError, classComboBox, 5000))
                        return;
                }

                var work = new Work(0, "")
                    {
                        PersonInfo = new Person(persons[personComboBox.SelectedIndex].ID, persons[personComboBox.SelectedIndex].Name),
                        Date = dateBox.Value.Value,
                        StartTime = timePicker.GetTime(),
                        EndTime = null,
                        PersonClassInfo = personClassId > 0 ? new PersonClass(personClassId, "") : null,
                        SessionCounting = sessionCountingCheckBox.Visible && sessionCountingCheckBox.Checked,
                        Holiday = false
                    };
                work.EndTime = null;
                // The insert returns the new ID, which is stored on the object before it is passed
                // to SendEntrySMS.
                work.ID = Work.Insert(work);

                PersonClass currenPersonClass = null;
                if (sessionCountingCheckBox.Visible && sessionCountingCheckBox.Checked)
                {
                    // Reloads the registrations after the insert so the class passed to the SMS
                    // carries the updated credit; otherwise null is passed.
                    LoadPersonClasses();
                    currenPersonClass = personClasses.Find(p => p.ID == personClassId);
                }

                var x = "";
                Work.SendEntrySMS(persons[personComboBox.SelectedIndex], work, currenPersonClass, validateError, true, ref x);

                ResetInput(true);
            }
        }

        private void exitAllButton_Click(object sender, EventArgs e)
        {
            if (MessageBoxFa.Show("همه اشخاص حاضر در باشگاه خارج می‌گردند. آیا موافق هستید؟", "هشدار", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) != MBFDialogResult.Yes)
                return;

            // A backup is written before any visit is changed, and only after the user confirms.
            DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.ExitAll);

            // Closes every open visit in the grid that has a start time, using the current time in
            // minutes since midnight. If that is earlier than the start, the visit is taken to
            // cross midnight and 1440 is added: a start at 1380 (23:00) closed at 00:30 gets 30 +
            // 1440 = 1470.
            foreach (Work work in listView1.Objects)
            {
                if (!work.EndTime.HasValue)
                {
                    if (work.StartTime.HasValue)
                    {
                        int time = (DateTime.Now.Hour * 60) + DateTime.Now.Minute;
                        if (time < work.StartTime.Value)
                            time += 1440;
                        work.EndTime = time;
                        Work.Update(work);
                    }
                }
            }
            RefreshWorks();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All four row actions are enabled together, and only while a row is selected.
            editExitButton.Enabled = deleteButton.Enabled = listView1.SelectedObjects.Count > 0;
            editEntryButton.Enabled = exitButton.Enabled = editExitButton.Enabled;
        }

        private void listView1_FormatRow(object sender, FormatRowEventArgs e)
        {
            if (e.Model == null)
                return;

            // Closed visits keep the normal alternating row colors, while open visits use the
            // DisabledRowBackColor so they stand out.
            e.Item.BackColor = ((Work)e.Model).EndTime.HasValue
               ? (e.RowIndex % 2 == 0 ? listView1.BackColor : listView1.AlternateRowBackColor)
               : listView1.DisabledRowBackColor;
        }

        /// <summary>
        /// Validates three controls by name, with the default check turned off for each. The class
        /// combo is required only when session counting is ticked.
        /// </summary>
        private void validator_ValidatePro(object sender, ValidateProEventArgs e)
        {
            string controlName = e.Control.Name;
            switch (controlName)
            {
                case "personComboBox":
                    e.PerformDefault = false;
                    if (personComboBox.Text == "" || personComboBox.SelectedIndex == -1)
                    {
                        e.ErrorString = "شخصی انتخاب نگردیده است‌!";
                        e.ValidateOK = false;
                    }
                    break;
                case "classComboBox":
                    e.PerformDefault = false;
                    if (sessionCountingCheckBox.Checked && classComboBox.SelectedIndex == -1)
                    {
                        e.ErrorString = "ثبت نام انتخاب نگردیده است‌";
                        e.ValidateOK = false;
                    }
                    break;
                case "dateBox":
                    e.PerformDefault = false;
                    if (dateBox.Value == null)
                    {
                        e.ErrorString = "تاریخ انتخاب نگردیده است‌";
                        e.ValidateOK = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// The grid selection from before the last item change, compared in ItemsChanged.
        /// </summary>
        private int previousSelectedIndex = -1;
        private void listView1_ItemsChanging(object sender, ItemsChangingEventArgs e)
        {
            // Records the selection before SetObjects replaces the grid rows.
            previousSelectedIndex = listView1.SelectedIndex;
        }

        private void listView1_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            // If replacing the rows changed the selection, this re-runs the selection handler so
            // the toolbar buttons match the new selection.
            if (previousSelectedIndex != listView1.SelectedIndex)
            {
                listView1_SelectedIndexChanged(sender, EventArgs.Empty);
                previousSelectedIndex = listView1.SelectedIndex;
            }
        }
        private void settingsButton_Click(object sender, EventArgs e)
        {
            var fmSettingsWork = new SettingsWorkForm();
            fmSettingsWork.ShowDialog();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer component container, which owns the validator, before the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: an entry panel on top with the person, date, time, class and
        /// credit controls, and the visit grid with its toolbar below. It wires every event handler
        /// used above and registers the person, class and date controls with the validator.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(QuickWorkAddForm));
            validator = new ValidatorExtender(components);
            classComboBox = new ComboBox();
            dateBox = new ValdaLor.EasyDateTime();
            personComboBox = new EasyCompletionComboBox();
            statusStrip = new StatusStrip();
            activeCountLabel = new ToolStripStatusLabel();
            separatorStatusLabel = new ToolStripStatusLabel();
            totalCountLabel = new ToolStripStatusLabel();
            splitContainer = new SplitContainer();
            entryGroupBox = new GroupBox();
            registerButton = new Button();
            addPersonButton = new Button();
            personPictureBox = new PictureBox();
            creditLabel = new Label();
            creditTextBox = new TextBox();
            classesGroupBox = new GroupBox();
            classesListView = new ListView();
            classNameColumnHeader = new ColumnHeader();
            classTypeColumnHeader = new ColumnHeader();
            creditTypeColumnHeader = new ColumnHeader();
            creditAmountColumnHeader = new ColumnHeader();
            classLabel = new Label();
            sessionCountingCheckBox = new CheckBox();
            timePicker = new ValdaLor.EasyMaskedTextBox.EasyTimePicker();
            rfidTextBox = new TextBox();
            dateLabel = new Label();
            timeLabel = new Label();
            personLabel = new Label();
            rfidLabel = new Label();
            listView1 = new EasyListView();
            olvColumn1 = new OLVColumn();
            olvColumn2 = new OLVColumn();
            olvColumn3 = new OLVColumn();
            olvColumn4 = new OLVColumn();
            olvColumn5 = new OLVColumn();
            olvColumn6 = new OLVColumn();
            olvColumn7 = new OLVColumn();
            olvColumn8 = new OLVColumn();
            olvColumn9 = new OLVColumn();
            olvColumn10 = new OLVColumn();
            olvColumn11 = new OLVColumn();
            toolStrip = new ToolStrip();
            exitButton = new ToolStripButton();
            editEntryButton = new ToolStripButton();
            editExitButton = new ToolStripButton();
            deleteButton = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            settingsButton = new ToolStripButton();
            toolTip = new EasyToolTip();
            exitAllButton = new ToolStripButton();
            statusStrip.SuspendLayout();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            entryGroupBox.SuspendLayout();
            ((ISupportInitialize)personPictureBox).BeginInit();
            classesGroupBox.SuspendLayout();
            ((ISupportInitialize)listView1).BeginInit();
            toolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // validator
            // 
            validator.ValidatePro += validator_ValidatePro;
            // 
            // classComboBox
            // 
            classComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            classComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            classComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            classComboBox.Enabled = false;
            classComboBox.FormattingEnabled = true;
            classComboBox.Items.AddRange(new object[] { "", "" });
            classComboBox.Location = new Point(794, 135);
            classComboBox.Name = "classComboBox";
            validator.SetRequired(classComboBox, true);
            classComboBox.Size = new Size(200, 21);
            classComboBox.TabIndex = 10;
            classComboBox.SelectedIndexChanged += classComboBox_SelectedIndexChanged;
            // 
            // dateBox
            // 
            dateBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dateBox.CalendarRightToLeft = RightToLeft.Yes;
            dateBox.CalendarTitleBackColor = SystemColors.GradientInactiveCaption;
            dateBox.Enabled = false;
            dateBox.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dateBox.Location = new Point(794, 81);
            dateBox.Name = "dateBox";
            validator.SetRequired(dateBox, true);
            dateBox.RightToLeft = RightToLeft.No;
            dateBox.Size = new Size(200, 22);
            dateBox.TabIndex = 6;
            dateBox.UsePersianFormat = true;
            // 
            // personComboBox
            // 
            personComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            personComboBox.FormattingEnabled = true;
            personComboBox.HighlightMatches = false;
            personComboBox.Location = new Point(794, 54);
            personComboBox.MatchingMethod = StringMatchingMethod.UseRegexs;
            personComboBox.Name = "personComboBox";
            validator.SetRequired(personComboBox, true);
            personComboBox.Size = new Size(200, 21);
            personComboBox.TabIndex = 3;
            personComboBox.SelectedIndexChanged += personComboBox_SelectedIndexChanged;
            // 
            // statusStrip
            // 
            statusStrip.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusStrip.Items.AddRange(new ToolStripItem[] { activeCountLabel, separatorStatusLabel, totalCountLabel });
            statusStrip.Location = new Point(0, 550);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(1155, 22);
            statusStrip.TabIndex = 4;
            statusStrip.Text = "";
            // 
            // activeCountLabel
            // 
            activeCountLabel.Name = "activeCountLabel";
            activeCountLabel.Size = new Size(174, 17);
            activeCountLabel.Text = "";
            // 
            // separatorStatusLabel
            // 
            separatorStatusLabel.Margin = new Padding(10, 3, 10, 2);
            separatorStatusLabel.Name = "separatorStatusLabel";
            separatorStatusLabel.Size = new Size(12, 17);
            separatorStatusLabel.Text = "";
            // 
            // totalCountLabel
            // 
            totalCountLabel.Name = "totalCountLabel";
            totalCountLabel.Size = new Size(173, 17);
            totalCountLabel.Text = "";
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.IsSplitterFixed = true;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(entryGroupBox);
            splitContainer.Panel1.RightToLeft = RightToLeft.Yes;
            splitContainer.Panel2.Controls.Add(listView1);
            splitContainer.Panel2.Controls.Add(toolStrip);
            splitContainer.Panel2.RightToLeft = RightToLeft.Yes;
            splitContainer.Size = new Size(1155, 550);
            splitContainer.SplitterDistance = 275;
            splitContainer.TabIndex = 5;
            // 
            // entryGroupBox
            // 
            entryGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            entryGroupBox.Controls.Add(registerButton);
            entryGroupBox.Controls.Add(addPersonButton);
            entryGroupBox.Controls.Add(personPictureBox);
            entryGroupBox.Controls.Add(creditLabel);
            entryGroupBox.Controls.Add(creditTextBox);
            entryGroupBox.Controls.Add(classComboBox);
            entryGroupBox.Controls.Add(classesGroupBox);
            entryGroupBox.Controls.Add(classLabel);
            entryGroupBox.Controls.Add(dateBox);
            entryGroupBox.Controls.Add(sessionCountingCheckBox);
            entryGroupBox.Controls.Add(timePicker);
            entryGroupBox.Controls.Add(personComboBox);
            entryGroupBox.Controls.Add(rfidTextBox);
            entryGroupBox.Controls.Add(dateLabel);
            entryGroupBox.Controls.Add(timeLabel);
            entryGroupBox.Controls.Add(personLabel);
            entryGroupBox.Controls.Add(rfidLabel);
            entryGroupBox.Location = new Point(12, 3);
            entryGroupBox.Name = "entryGroupBox";
            entryGroupBox.Size = new Size(1131, 269);
            entryGroupBox.TabIndex = 1;
            entryGroupBox.TabStop = false;
            // 
            // registerButton
            // 
            registerButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            registerButton.Font = new Font("", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            registerButton.Location = new Point(794, 216);
            registerButton.Name = "registerButton";
            registerButton.Size = new Size(200, 38);
            registerButton.TabIndex = 14;
            registerButton.Text = "";
            registerButton.UseVisualStyleBackColor = true;
            registerButton.Click += registerButton_Click;
            // 
            // addPersonButton
            // 
            addPersonButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            addPersonButton.Image = Properties.Resources.Add_13;
            addPersonButton.Location = new Point(767, 54);
            addPersonButton.Name = "addPersonButton";
            addPersonButton.Size = new Size(21, 21);
            addPersonButton.TabIndex = 4;
            addPersonButton.UseVisualStyleBackColor = true;
            addPersonButton.Click += addPersonButton_Click;
            // 
            // personPictureBox
            // 
            personPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            personPictureBox.BorderStyle = BorderStyle.FixedSingle;
            personPictureBox.Cursor = Cursors.Default;
            personPictureBox.Image = Properties.Resources.Emp;
            personPictureBox.Location = new Point(594, 27);
            personPictureBox.Name = "personPictureBox";
            personPictureBox.Size = new Size(152, 152);
            personPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            personPictureBox.TabIndex = 125;
            personPictureBox.TabStop = false;
            // 
            // creditLabel
            // 
            creditLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            creditLabel.AutoSize = true;
            creditLabel.Location = new Point(1000, 188);
            creditLabel.Name = "creditLabel";
            creditLabel.Size = new Size(45, 13);
            creditLabel.TabIndex = 12;
            creditLabel.Text = "";
            // 
            // creditTextBox
            // 
            creditTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            creditTextBox.BackColor = SystemColors.Info;
            creditTextBox.Location = new Point(594, 185);
            creditTextBox.Name = "creditTextBox";
            creditTextBox.ReadOnly = true;
            creditTextBox.Size = new Size(400, 21);
            creditTextBox.TabIndex = 13;
            creditTextBox.TabStop = false;
            // 
            // classesGroupBox
            // 
            classesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            classesGroupBox.Controls.Add(classesListView);
            classesGroupBox.Location = new Point(6, 20);
            classesGroupBox.Name = "classesGroupBox";
            classesGroupBox.Size = new Size(572, 240);
            classesGroupBox.TabIndex = 15;
            classesGroupBox.TabStop = false;
            classesGroupBox.Text = "";
            // 
            // classesListView
            // 
            classesListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            classesListView.Columns.AddRange(new ColumnHeader[] { classNameColumnHeader, classTypeColumnHeader, creditTypeColumnHeader, creditAmountColumnHeader });
            classesListView.FullRowSelect = true;
            classesListView.GridLines = true;
            classesListView.HideSelection = false;
            classesListView.Location = new Point(6, 20);
            classesListView.MultiSelect = false;
            classesListView.Name = "classesListView";
            classesListView.RightToLeftLayout = true;
            classesListView.Size = new Size(560, 214);
            classesListView.TabIndex = 0;
            classesListView.UseCompatibleStateImageBehavior = false;
            classesListView.View = View.Details;
            // 
            // classNameColumnHeader
            // 
            classNameColumnHeader.Text = "";
            classNameColumnHeader.Width = 120;
            // 
            // classTypeColumnHeader
            // 
            classTypeColumnHeader.Text = "";
            classTypeColumnHeader.Width = 90;
            // 
            // creditTypeColumnHeader
            // 
            creditTypeColumnHeader.Text = "";
            creditTypeColumnHeader.Width = 70;
            // 
            // creditAmountColumnHeader
            // 
            creditAmountColumnHeader.Text = "";
            creditAmountColumnHeader.Width = 500;
            // 
            // classLabel
            // 
            classLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            classLabel.AutoSize = true;
            classLabel.Location = new Point(1000, 138);
            classLabel.Name = "classLabel";
            classLabel.Size = new Size(117, 13);
            classLabel.TabIndex = 9;
            classLabel.Text = "";
            // 
            // sessionCountingCheckBox
            // 
            sessionCountingCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            sessionCountingCheckBox.AutoSize = true;
            sessionCountingCheckBox.Checked = true;
            sessionCountingCheckBox.CheckState = CheckState.Checked;
            sessionCountingCheckBox.Location = new Point(784, 162);
            sessionCountingCheckBox.Name = "sessionCountingCheckBox";
            sessionCountingCheckBox.Size = new Size(210, 17);
            sessionCountingCheckBox.TabIndex = 11;
            sessionCountingCheckBox.Text = "";
            sessionCountingCheckBox.UseVisualStyleBackColor = true;
            sessionCountingCheckBox.Visible = false;
            // 
            // timePicker
            // 
            timePicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            timePicker.ByDigit = false;
            timePicker.CaretVisible = true;
            timePicker.CaretWrapsAround = true;
            timePicker.ChopRunningText = false;
            timePicker.Cursor = Cursors.Default;
            timePicker.CutCopyMaskFormat = MaskFormat.IncludePromptAndLiterals;
            timePicker.DeleteKeyShiftsTextLeft = true;
            timePicker.EscapeKeyRevertsValue = false;
            timePicker.Font = new Font("", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            timePicker.ImmediateValueChange = true;
            timePicker.InsertKeyMode = InsertKeyMode.Overwrite;
            timePicker.KeepSelectedIncludesWhitespace = false;
            timePicker.KeepTokenSelected = false;
            timePicker.Location = new Point(794, 108);
            timePicker.Mask = "";
            timePicker.MilliDigitsCount = 0;
            timePicker.Name = "timePicker";
            timePicker.PromptChar = '0';
            timePicker.RightToLeft = RightToLeft.No;
            timePicker.ShowClock = false;
            timePicker.ShowSeconds = false;
            timePicker.ShowUpDown = true;
            timePicker.Size = new Size(200, 21);
            timePicker.SplitChars = null;
            timePicker.TabIndex = 8;
            timePicker.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
            timePicker.Use24Hour = true;
            timePicker.UseMaxValueIfTooLarge = false;
            timePicker.ValuesCarryOver = false;
            timePicker.ValuesWrapAround = true;
            timePicker.ValuesWrapIfNoCarryRoom = true;
            timePicker.ValueTooLargeFixMode = default(ValdaLor.EasyMaskedTextBox.ValueFixMode);
            timePicker.ValueTooSmallFixMode = default(ValdaLor.EasyMaskedTextBox.ValueFixMode);
            // 
            // rfidTextBox
            // 
            rfidTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            rfidTextBox.Location = new Point(794, 27);
            rfidTextBox.Name = "rfidTextBox";
            rfidTextBox.Size = new Size(200, 21);
            rfidTextBox.TabIndex = 1;
            rfidTextBox.TextChanged += rfidTextBox_TextChanged;
            rfidTextBox.KeyUp += rfidTextBox_KeyUp;
            // 
            // dateLabel
            // 
            dateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dateLabel.AutoSize = true;
            dateLabel.Location = new Point(1000, 85);
            dateLabel.Name = "dateLabel";
            dateLabel.Size = new Size(32, 13);
            dateLabel.TabIndex = 5;
            dateLabel.Text = "";
            // 
            // timeLabel
            // 
            timeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            timeLabel.AutoSize = true;
            timeLabel.Location = new Point(1000, 111);
            timeLabel.Name = "timeLabel";
            timeLabel.Size = new Size(64, 13);
            timeLabel.TabIndex = 7;
            timeLabel.Text = "";
            // 
            // personLabel
            // 
            personLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            personLabel.AutoSize = true;
            personLabel.Location = new Point(1000, 57);
            personLabel.Name = "personLabel";
            personLabel.Size = new Size(58, 13);
            personLabel.TabIndex = 2;
            personLabel.Text = "";
            // 
            // rfidLabel
            // 
            rfidLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            rfidLabel.AutoSize = true;
            rfidLabel.Location = new Point(1000, 30);
            rfidLabel.Name = "rfidLabel";
            rfidLabel.Size = new Size(35, 13);
            rfidLabel.TabIndex = 0;
            rfidLabel.Text = "";
            // 
            // listView1
            // 
            listView1.AllColumns.Add(olvColumn1);
            listView1.AllColumns.Add(olvColumn2);
            listView1.AllColumns.Add(olvColumn3);
            listView1.AllColumns.Add(olvColumn4);
            listView1.AllColumns.Add(olvColumn5);
            listView1.AllColumns.Add(olvColumn6);
            listView1.AllColumns.Add(olvColumn7);
            listView1.AllColumns.Add(olvColumn8);
            listView1.AllColumns.Add(olvColumn9);
            listView1.AllColumns.Add(olvColumn10);
            listView1.AllColumns.Add(olvColumn11);
            listView1.AllowColumnReorder = true;
            listView1.AlternateRowBackColor = Color.FromArgb(244, 244, 244);
            listView1.BackColor = Color.FromArgb(255, 255, 255);
            listView1.CellEditUseWholeCell = false;
            listView1.Columns.AddRange(new ColumnHeader[] { olvColumn1, olvColumn2, olvColumn3, olvColumn4, olvColumn5, olvColumn6, olvColumn7, olvColumn8, olvColumn9, olvColumn10, olvColumn11 });
            listView1.Cursor = Cursors.Default;
            listView1.DisabledRowBackColor = Color.FromArgb(192, 255, 192);
            listView1.Dock = DockStyle.Fill;
            listView1.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.HideSelection = false;
            listView1.Location = new Point(0, 25);
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.RightToLeft = RightToLeft.Yes;
            listView1.RightToLeftLayout = true;
            listView1.ShowGroups = false;
            listView1.Size = new Size(1155, 246);
            listView1.TabIndex = 26;
            listView1.UseAlternatingBackColors = true;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.UseFilterIndicator = true;
            listView1.UseFiltering = true;
            listView1.UseHotItem = true;
            listView1.View = View.Details;
            listView1.VirtualMode = true;
            listView1.FormatRow += listView1_FormatRow;
            listView1.ItemsChanged += listView1_ItemsChanged;
            listView1.ItemsChanging += listView1_ItemsChanging;
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            // 
            // olvColumn1
            // 
            olvColumn1.AspectName = "";
            olvColumn1.Text = "";
            olvColumn1.Width = 150;
            // 
            // olvColumn2
            // 
            olvColumn2.AspectName = "";
            olvColumn2.Text = "";
            olvColumn2.Width = 90;
            // 
            // olvColumn3
            // 
            olvColumn3.AspectName = "";
            olvColumn3.Tag = "1";
            olvColumn3.Text = "";
            // 
            // olvColumn4
            // 
            olvColumn4.AspectName = "";
            olvColumn4.Tag = "2";
            olvColumn4.Text = "";
            olvColumn4.Width = 47;
            // 
            // olvColumn5
            // 
            olvColumn5.AspectName = "";
            olvColumn5.Tag = "2";
            olvColumn5.Text = "";
            olvColumn5.Width = 48;
            // 
            // olvColumn6
            // 
            olvColumn6.AspectName = "";
            olvColumn6.Tag = "2";
            olvColumn6.Text = "";
            olvColumn6.Width = 64;
            // 
            // olvColumn7
            // 
            olvColumn7.AspectName = "";
            olvColumn7.Text = "";
            olvColumn7.Width = 150;
            // 
            // olvColumn8
            // 
            olvColumn8.AspectName = "";
            olvColumn8.Text = "";
            olvColumn8.Width = 200;
            // 
            // olvColumn9
            // 
            olvColumn9.AspectName = "";
            olvColumn9.Text = "";
            olvColumn9.Width = 90;
            // 
            // olvColumn10
            // 
            olvColumn10.AspectName = "";
            olvColumn10.Text = "";
            olvColumn10.Width = 90;
            // 
            // olvColumn11
            // 
            olvColumn11.AspectName = "";
            olvColumn11.Text = "";
            olvColumn11.Width = 300;
            // 
            // toolStrip
            // 
            toolStrip.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStrip.Items.AddRange(new ToolStripItem[] { exitButton, editEntryButton, editExitButton, deleteButton, exitAllButton, toolStripSeparator1, settingsButton });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(1155, 25);
            toolStrip.TabIndex = 0;
            toolStrip.Text = "";
            // 
            // exitButton
            // 
            exitButton.Enabled = false;
            exitButton.Image = Properties.Resources.Up_16;
            exitButton.ImageTransparentColor = Color.Magenta;
            exitButton.Name = "exitButton";
            exitButton.Size = new Size(74, 22);
            exitButton.Text = "";
            exitButton.Click += exitButton_Click;
            // 
            // editEntryButton
            // 
            editEntryButton.Enabled = false;
            editEntryButton.Image = Properties.Resources.Edit_16;
            editEntryButton.ImageTransparentColor = Color.Magenta;
            editEntryButton.Name = "editEntryButton";
            editEntryButton.Size = new Size(86, 22);
            editEntryButton.Text = "";
            editEntryButton.Click += editEntryButton_Click;
            // 
            // editExitButton
            // 
            editExitButton.Enabled = false;
            editExitButton.Image = Properties.Resources.Edit_16;
            editExitButton.ImageTransparentColor = Color.Magenta;
            editExitButton.Name = "editExitButton";
            editExitButton.Size = new Size(91, 22);
            editExitButton.Text = "";
            editExitButton.Click += editExitButton_Click;
            // 
            // deleteButton
            // 
            deleteButton.Enabled = false;
            deleteButton.Image = Properties.Resources.Cancel_16;
            deleteButton.ImageTransparentColor = Color.Magenta;
            deleteButton.Name = "deleteButton";
            deleteButton.Size = new Size(52, 22);
            deleteButton.Text = "";
            deleteButton.Click += deleteButton_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Margin = new Padding(5, 0, 5, 0);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // settingsButton
            // 
            settingsButton.Image = Properties.Resources.Settings_16;
            settingsButton.ImageTransparentColor = Color.Magenta;
            settingsButton.Name = "settingsButton";
            settingsButton.Size = new Size(67, 22);
            settingsButton.Text = "";
            settingsButton.Click += settingsButton_Click;
            // 
            // toolTip
            // 
            toolTip.BackColor = SystemColors.ControlLightLight;
            toolTip.Font = new Font("", 9f);
            toolTip.OwnerDraw = true;
            // 
            // exitAllButton
            // 
            exitAllButton.Image = Properties.Resources.Up_16;
            exitAllButton.ImageTransparentColor = Color.Magenta;
            exitAllButton.Name = "exitAllButton";
            exitAllButton.Size = new Size(92, 22);
            exitAllButton.Text = "";
            exitAllButton.ToolTipText = "";
            exitAllButton.Click += exitAllButton_Click;
            // 
            // QuickWorkAddForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1155, 572);
            Controls.Add(splitContainer);
            Controls.Add(statusStrip);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(676, 500);
            Name = "QuickWorkAddForm";
            Text = "";
            Activated += QuickWorkAddForm_Activated;
            Load += QuickWorkAddForm_Load;
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.Panel2.PerformLayout();
            splitContainer.ResumeLayout(false);
            entryGroupBox.ResumeLayout(false);
            entryGroupBox.PerformLayout();
            ((ISupportInitialize)personPictureBox).EndInit();
            classesGroupBox.ResumeLayout(false);
            ((ISupportInitialize)listView1).EndInit();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
