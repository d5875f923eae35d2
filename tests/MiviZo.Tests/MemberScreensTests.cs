using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiviZo.Framework;
using MiviZo.PersonManage;
using MiviZo.Report;
using ValdaLor.Controls;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The member, enrolment and attendance screens, opened as their menus open them.
    /// </summary>
    public class MemberScreensTests : TestDatabase
    {
        private static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(form);
                }
            }
            throw new MissingFieldException(name);
        }

        private static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        [Fact]
        public void PersonAddForm_AddsAMember()
        {
            using (PersonAddForm form = new PersonAddForm(0, ""))
            {
                Field<TextBox>(form, "txtFirstName").Text = "سارا";
                Field<TextBox>(form, "txtLastName").Text = "کریمی";
                Call(form, "btnSave_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("Member", Scalar("select Type from Person where FirstName='سارا' and LastName='کریمی'"));
        }

        [Fact]
        public void PersonAddForm_RefusesAnEmptyName()
        {
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            using (PersonAddForm form = new PersonAddForm(0, ""))
            {
                Call(form, "btnSave_Click", form, EventArgs.Empty);
                Assert.Contains(d.Shown, s => s.Contains("نام شخص را وارد کنید"));
            }
            Assert.Equal(0, Scalar("select count(*) from Person"));
        }

        [Fact]
        public void Validation_RefusesWhatUserAccessDenies()
        {
            Execute("insert into users (id, Name, Password) values (2, 'u', 'p')");
            Execute("insert into _User_Access (_UserID, AccessNumber, AccessMenu) values (2, '2-2', 0)");
            ValdaLor.Classes.User.CurrentUser = ValdaLor.Classes.User.Get(2);
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            using (PersonAddForm form = new PersonAddForm(0, ""))
            {
                Assert.False(form.Validation("2-2"));
                Assert.True(form.Validation("2-3"));
                Assert.Single(d.Shown);
            }
        }
    }
}
