/*
 * Runs the attendance screens inside a shown MDI container that is made for each test: a forming's
 * attendance list, the sound settings and the entry SMS for visits. Classes, members and
 * enrolments come from the MemberScreensTests helpers, and row selection and presses come from
 * ListScreensTests. The SMS check reuses the loopback service started by AboutBackupScreensTests.
 * Dispose first closes the container and then the database base.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Config;
using MiviZo.PersonManage;
using ValdaLor.Code;
using WebServiceStandIn;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The attendance jobs: a forming's attendance list, the attendance sounds and the visits'
    /// entry SMS.
    /// </summary>
    public class AttendanceJobsTests : TestDatabase, IDisposable
    {
        private readonly Form main = new Form { IsMdiContainer = true };

        public AttendanceJobsTests()
        {
            Utils.DisplayData = new DisplayInfo { FormatMoney = 0, FormatValue = 0 }; // the start reads it with hidden SQL
            main.Show();
        }

        /// <summary>
        /// This explicit implementation disposes the container first. The unqualified Dispose call
        /// then reaches the base class's public Dispose, so the database cleanup still runs.
        /// </summary>
        void IDisposable.Dispose()
        {
            main.Dispose();
            Dispose();
        }

        [Fact]
        public void FormingListForm_Attendance_AddsTheClassMembersMarksAndDeletes()
        {
            // Two members enrol in the first class and one in another, and a forming of the first
            // class is dated today. Adding members therefore has to take exactly the two.
            int swim = MemberScreensTests.AddClass("شنا");
            int ali = MemberScreensTests.AddPerson("علی", "رضایی", "10");
            MemberScreensTests.Enrol(ali, swim);
            MemberScreensTests.Enrol(MemberScreensTests.AddPerson("سارا", "احمدی", "11"), swim);
            MemberScreensTests.Enrol(MemberScreensTests.AddPerson("مینا", "کاظمی", "12"), MemberScreensTests.AddClass("جودو"));
            Forming.Insert(new Forming { ClassInfo = new Class(swim, ""), Date = DateTime.Today });
            using (FormingListForm list = new FormingListForm { MdiParent = main })
            {
                list.Show();
                ListScreensTests.Select(list, 0);
                ListScreensTests.Press(list, "btnAttendance");
                FormingDetailListForm form = main.MdiChildren.OfType<FormingDetailListForm>().Single();
                ListScreensTests.Press(form, "btnAddMembers");
                Assert.Equal(new[] { "سارا احمدی", "علی رضایی" }, ListScreensTests.Column(form, 1).OrderBy(x => x));
                // Added attendees start out marked absent.
                Assert.Equal(new[] { "غایب", "غایب" }, ListScreensTests.Column(form, 2));
                // A second press finds nobody left to add and shows only the no-more-members
                // message.
                Assert.Contains("عضو دیگری در این کلاس ثبت نام نکرده است", ListScreensTests.Press(form, "btnAddMembers").Single());
                ListScreensTests.Select(form, Array.IndexOf(ListScreensTests.Column(form, 1), "علی رضایی"));
                ListScreensTests.Press(form, "btnPresent");
                // Marking the row present stores IsPresent true for that member's FormingDetail
                // row.
                Assert.Equal(true, Scalar("select IsPresent from FormingDetail where PersonID=" + ali));
                // The row is found again by its status column, which now reads present. Deleting
                // it leaves one detail row.
                ListScreensTests.Select(form, Array.IndexOf(ListScreensTests.Column(form, 2), "حاضر"));
                ListScreensTests.Press(form, "btnDelete");
                Assert.Equal(new[] { "سارا احمدی" }, ListScreensTests.Column(form, 1));
                Assert.Equal(1, Scalar("select count(*) from FormingDetail"));
            }
        }

        [Fact]
        public void SettingsWorkForm_Sounds_PickedFileKeptPlayedAndDeleted()
        {
            // The picked file is three bytes under a .wav name, and it is kept in the sound folder
            // as er_alarm.mp3.
            string folder = Directory.CreateDirectory(Path.Combine(Folder, "هزینه")).FullName;
            string picked = Path.Combine(Folder, "زنگ.wav");
            File.WriteAllBytes(picked, new byte[] { 1, 2, 3 });
            using (SettingsWorkForm form = new SettingsWorkForm())
            {
                form.Show();
                Field<OpenFileDialog>(form, "openFileDialog").FileName = picked;
                // The file dialog is answered by clicking its Open button if it has one, and then
                // OK.
                using (new Dialogs(f =>
                {
                    f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open")?.PerformClick();
                    return DialogResult.OK;
                }))
                {
                    ((Button)form.Controls.Find("btnAddError", true)[0]).PerformClick();
                }
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "er_alarm.mp3")));
                ((Button)form.Controls.Find("btnPlayError", true)[0]).PerformClick();
                // Playing points the shared player's URL at the kept file. Deleting it empties the
                // folder.
                Assert.Equal(Path.Combine(folder, "er_alarm.mp3"), WorkSettings.Wplayer.URL);
                ((Button)form.Controls.Find("btnDeleteError", true)[0]).PerformClick();
                Assert.Empty(Directory.GetFiles(folder));
            }
        }

        [Fact]
        public void WorkListForm_SendEntrySMS_GoesToEachVisitsMember()
        {
            // Both members have mobiles, but only the first has an enrolment, which is tied to
            // that member's visit.
            int ali = Person.Insert(new Person(0, "علی", "رضایی", "09120000001", "", "10") { GroupInfo = new PersonGroup(1, ""), Type = "Member", Sex = "0" });
            int sara = Person.Insert(new Person(0, "سارا", "احمدی", "09120000002", "", "11") { GroupInfo = new PersonGroup(1, ""), Type = "Member", Sex = "0" });
            int enrolment = MemberScreensTests.Enrol(ali, MemberScreensTests.AddClass("شنا"));
            List<Work> visits = new List<Work>
            {
                new Work(0, "") { PersonInfo = new Person(ali, ""), PersonClassInfo = new PersonClass(enrolment, ""), Date = DateTime.Today, StartTime = 600 },
                new Work(0, "") { PersonInfo = new Person(sara, ""), Date = DateTime.Today, StartTime = 610 },
            };
            string mobile = null;
            // With false, a list of messages comes up. The callback reads the first row's mobile
            // and then cancels, so nothing is sent.
            using (new Dialogs(f =>
            {
                mobile = ((ListView)f.Controls.Find("lvMessages", true)[0]).Items[0].SubItems[1].Text;
                return DialogResult.Cancel;
            }))
            {
                WorkListForm.SendEntrySMS(visits.Take(1).ToList(), false);
            }
            Assert.Equal("09120000001", mobile);
            // Section 25's AutoSend is switched on for the second run. It is put back in finally
            // because SectionTable is shared across tests.
            SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => s.ID == 25);
            section.AutoSend = true;
            try
            {
                using (LoopbackService service = AboutBackupScreensTests.StartService())
                {
                    // With true and AutoSend on, each visit sends one SMS in order, including the
                    // visit that has no enrolment.
                    WorkListForm.SendEntrySMS(visits, true);
                    Assert.Equal(new[] { "09120000001", "09120000002" }, service.Calls.Select(c => c.Fields.Values.First()));
                }
            }
            finally
            {
                section.AutoSend = false;
            }
        }
    }
}
