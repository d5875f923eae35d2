using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Tools
{
    /// <summary>
    /// The reminders in a date range: add, edit, delete and mark as read. Locked, it is the list
    /// the main window opens at login: only the unread reminders, which must all be marked read
    /// before it closes.
    /// </summary>
    public class ReminderListForm : ListForm
    {
        private readonly bool locked;

        public ReminderListForm(bool locked)
        {
            this.locked = locked;
            Name = "ReminderListForm";
            Text = locked ? "یادآوری های خوانده نشده" : "یادآوری ها";
            DisplayDate = !locked;
            if (!locked)
            {
                AddEditButtons(() => new Reminder { Date = DateTime.Today, Type = "" }, Edit, id => Reminder.CanDelete(id) == ValdaLor.Classes.DeleteStates.OK ? "" : "این یادآوری قابل حذف نیست", Reminder.Delete);
            }
            AddStatusSwitch<Reminder>(x => !x.Status, Reminder.ChangeStatus, "btnRead", "خوانده شد");
            AddColumns("Date", "تاریخ", "Name", "یادآوری");
            listView1.AllColumns.Add(new OLVColumn { Text = "وضعیت", Width = 100, AspectGetter = x => ((Reminder)x).Status ? "خوانده شده" : "خوانده نشده" });
            listView1.RebuildColumns();
            FormClosing += ReminderListForm_FormClosing;
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(locked ? Reminder.GetShownList() : Reminder.GetList(faDateFrom.Value, faDateTo.Value, null));
        }

        /// <summary>
        /// The locked list stays open while a reminder is unread, unless the program itself is
        /// closing.
        /// </summary>
        private void ReminderListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (locked && e.CloseReason == CloseReason.UserClosing && Reminder.HasReminder())
            {
                MessageBoxFa.Show("ابتدا همه یادآوری ها را خوانده شده علامت بزنید", "یادآوری", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                e.Cancel = true;
            }
        }

        private void Edit(Reminder item)
        {
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            ShowEditDialog(item.ID > 0 ? "ویرایش یادآوری" : "یادآوری جدید", new[] { "تاریخ", "یادآوری" }, new Control[] { txtDate, txtName }, () =>
            {
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                if (txtName.Text.Trim() == "")
                    return Refuse("متن یادآوری را وارد کنید");
                item.Date = txtDate.Value.Value;
                item.Name = txtName.Text.Trim();
                if (item.ID > 0)
                    Reminder.Update(item);
                else
                    Reminder.Insert(item);
                return true;
            });
        }
    }
}
