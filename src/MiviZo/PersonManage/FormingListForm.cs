/*
 * Lists formings between the filter dates, optionally for one class. Add and edit share one
 * dialog, whose callback validates and then inserts or updates. Delete is refused unless CanDelete
 * returns OK. Attendance opens the selected forming's member list under the same MDI parent.
 */
using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// The formings (a class's line-up on a date) in a date range, by class: add, edit and delete.
    /// </summary>
    public class FormingListForm : ListForm
    {
        /// <summary>
        /// Its selected class's id, via IdOf, filters FillMethod's query.
        /// </summary>
        private readonly ToolStripComboBox cmbClass;

        public FormingListForm()
        {
            Name = "FormingListForm";
            Text = "فرم فعالیت ها";
            DisplayDate = true;
            // A new forming starts with today's date.
            AddEditButtons(() => new Forming { Date = DateTime.Today }, Edit, id => Forming.CanDelete(id) == DeleteStates.OK ? "" : "این فرم فعالیت قابل حذف نیست", Forming.Delete);
            AddButton("btnAttendance", "حضور و غیاب", (s, e) => new FormingDetailListForm(Selected<Forming>()) { MdiParent = MdiParent }.Show(), true);
            cmbClass = AddFilter("کلاس", Class.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "ClassInfo.Name", "کلاس", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Forming.GetList(faDateFrom.Value, faDateTo.Value, IdOf(cmbClass)));
        }

        private void Edit(Forming item)
        {
            // -1 leaves the combo empty for a new forming that has no class yet.
            ComboBox cmbClassBox = EntityBox("cmbClass", Class.GetList(), item.ClassInfo == null ? -1 : item.ClassInfo.ID);
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            // The same ID > 0 test picks both the dialog title and update versus insert.
            ShowEditDialog(item.ID > 0 ? "ویرایش فرم فعالیت" : "فرم فعالیت جدید", new[] { "کلاس", "تاریخ", "توضیحات" }, new Control[] { cmbClassBox, txtDate, txtDesc }, () =>
            {
                if (cmbClassBox.SelectedItem == null)
                    return Refuse("کلاس را انتخاب کنید");
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                // The item changes only after both checks pass, so a refused save leaves it
                // untouched.
                item.ClassInfo = (Class)cmbClassBox.SelectedItem;
                item.Date = txtDate.Value.Value;
                item.Desc = txtDesc.Text.Trim();
                if (item.ID > 0)
                    Forming.Update(item);
                else
                    Forming.Insert(item);
                return true;
            });
        }
    }
}
