/*
 * Lists classes filtered by the sport and status chosen in the toolbar, and gives the base list
 * form the factory, editor, delete check and delete for a class. The constructor registers
 * buttons, filters and columns and then calls Init. FillMethod reads both filter combos each time
 * rows are shown and passes their id and status to Class.GetList. Edit builds one dialog from
 * loose controls and a save callback. The callback validates, copies the controls into the same
 * Class object, and then inserts it or updates it depending on whether its ID is above zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The classes of a sport with their coach, fee and sessions: add, edit, the active switch,
    /// delete, and the print and the SMS of a class's members.
    /// </summary>
    public class ClassListForm : ListForm
    {
        /// <summary>
        /// Kept in a field so FillMethod can read the chosen sport; its items come from
        /// Sport.GetList, where the (bool?)null cast picks the overload that takes a nullable
        /// status.
        /// </summary>
        private readonly ToolStripComboBox cmbSport;
        private readonly ToolStripComboBox cmbStatus;

        public ClassListForm()
        {
            Name = "ClassListForm";
            Text = "کلاس ها";
            // A new class starts today with type 3, the last of the three types the editor offers.
            // The delete check gives an empty string when Class.CanDelete answers OK and the
            // refusal text for any other state.
            AddEditButtons(() => new Class { StartDate = DateTime.Today, ClassType = 3 }, Edit, id => Class.CanDelete(id) == ValdaLor.Classes.DeleteStates.OK ? "" : "این کلاس قابل حذف نیست", Class.Delete);
            AddStatusSwitch<Class>(x => x.Status, Class.ChangeStatus);
            // Both member buttons read Selected<Class>() when clicked, so they act on the row
            // selected at that moment, not the one selected when the form was built.
            AddButton("btnMembersPrint", "چاپ اعضا", (s, e) => PrintMembers(Selected<Class>().ID), true);
            AddButton("btnGroupSMS", "پیامک اعضا", (s, e) => Class.SendGroupSMS(Selected<Class>().ID), true);
            cmbSport = AddFilter("رشته", Sport.GetList((bool?)null));
            cmbStatus = AddFilter("وضعیت", new[] { "فعال", "غیرفعال" });
            // Arguments come in pairs of property path and column header, and a dotted path such
            // as SportInfo.Name reads through the class's sport.
            AddColumns("ID", "کد", "Name", "نام کلاس", "SportInfo.Name", "رشته ورزشی", "CoachName", "مربی", "Salon", "سالن", "Schedule", "برنامه",
                "FixedFee", "شهریه", "Sessions", "تعداد جلسات", "StartDate", "تاریخ شروع", "MaxCapacity", "ظرفیت", "Desc", "توضیحات");
            // Called last, after every button, filter and column has been registered.
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Class.GetList(IdOf(cmbSport), StatusOf(cmbStatus)));
        }

        /// <summary>
        /// The print of the class's members; a class with none is refused.
        /// </summary>
        private void PrintMembers(int classId)
        {
            // Only the class id is given; the other three filters are passed as null.
            List<PersonClass> members = PersonClass.GetList(null, null, classId, null);
            if (members.Count == 0)
            {
                Refuse("این کلاس عضوی ندارد");
                return;
            }
            new ClassMembersPrintForm(members, PrintTypes.A4).ShowDialog();
        }

        private void Edit(Class item)
        {
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            // A class without a sport or coach, as a new one has, passes id 0 to EntityBox.
            ComboBox cmbSportBox = EntityBox("cmbSport", Sport.GetList(), item.SportInfo == null ? 0 : item.SportInfo.ID);
            ComboBox cmbCoach = EntityBox("cmbCoach", Person.GetList("Coach"), item.CoachInfo == null ? 0 : item.CoachInfo.ID);
            TextBox txtSalon = new TextBox { Name = "txtSalon", Text = item.Salon };
            TextBox txtSchedule = new TextBox { Name = "txtSchedule", Text = item.Schedule };
            NumericTextBox txtFee = new NumericTextBox { Name = "txtFee", Text = item.FixedFee.ToString() };
            // Sessions may hold a fraction, while the fee and capacity boxes are left without
            // HasDecimal.
            NumericTextBox txtSessions = new NumericTextBox { Name = "txtSessions", Text = item.Sessions.ToString(), HasDecimal = true };
            EasyDateTime txtStart = new EasyDateTime { Name = "txtStart", Value = item.StartDate };
            ComboBox cmbType = new ComboBox { Name = "cmbType", DropDownStyle = ComboBoxStyle.DropDownList };
            cmbType.Items.AddRange(new object[] { Class.GetTypeText(1), Class.GetTypeText(2), Class.GetTypeText(3) });
            // Maps ClassType 1..3 to list index 0..2. For example, type 2 selects index 1, and any
            // value outside the range, such as 0, falls back to index 2 (type 3).
            cmbType.SelectedIndex = item.ClassType >= 1 && item.ClassType <= 3 ? item.ClassType - 1 : 2;
            NumericTextBox txtCapacity = new NumericTextBox { Name = "txtCapacity", Text = item.MaxCapacity.ToString() };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            // Captions and controls are paired by position, so both arrays must keep the same
            // order and length. The callback returns true to accept the save, and the result of
            // Refuse otherwise.
            ShowEditDialog(item.ID > 0 ? "ویرایش کلاس" : "کلاس جدید", new[] { "نام کلاس", "رشته ورزشی", "مربی", "سالن", "برنامه", "شهریه", "تعداد جلسات", "تاریخ شروع", "نوع کلاس", "ظرفیت", "توضیحات" },
                new Control[] { txtName, cmbSportBox, cmbCoach, txtSalon, txtSchedule, txtFee, txtSessions, txtStart, cmbType, txtCapacity, txtDesc }, () =>
            {
                // Checks run in order and the first failure returns, so nothing is copied into
                // item until all of them pass.
                if (txtName.Text.Trim() == "")
                    return Refuse("نام کلاس را وارد کنید");
                if (Class.CheckDuplicate(item.ID, txtName.Text))
                    return Refuse("نام کلاس تکراری است");
                if (cmbSportBox.SelectedItem == null)
                    return Refuse("رشته ورزشی را انتخاب کنید");
                if (cmbCoach.SelectedItem == null)
                    return Refuse("مربی را انتخاب کنید");
                // EasyDateTime.Value is nullable; an empty date is refused here, so the .Value
                // read below cannot throw.
                if (!txtStart.Value.HasValue)
                    return Refuse("تاریخ شروع را وارد کنید");
                item.Name = txtName.Text.Trim();
                item.SportInfo = (Sport)cmbSportBox.SelectedItem;
                item.CoachInfo = (Person)cmbCoach.SelectedItem;
                item.Salon = txtSalon.Text.Trim();
                item.Schedule = txtSchedule.Text.Trim();
                item.FixedFee = txtFee.GetValue();
                item.Sessions = txtSessions.GetValue();
                item.StartDate = txtStart.Value.Value;
                // The inverse of the mapping above: index 0..2 becomes type 1..3.
                item.ClassType = cmbType.SelectedIndex + 1;
                // The cast drops any fraction, so 12.7 typed as capacity is stored as 12.
                item.MaxCapacity = (int)txtCapacity.GetValue();
                item.Desc = txtDesc.Text.Trim();
                // Whether the class is inserted or updated depends only on ID; a class from the
                // factory is inserted.
                if (item.ID > 0)
                    Class.Update(item);
                else
                    Class.Insert(item);
                return true;
            });
        }
    }
}
