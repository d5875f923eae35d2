/*
 * Lists holidays between the two dates and edits them in a two-field dialog. The constructor
 * passes the new-item factory, Edit, a delete check and Holiday.Delete to the list buttons before
 * Init. FillMethod reloads from Holiday.GetList over the date range.
 */
using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Forms;

namespace MiviZo.Setting
{
    /// <summary>
    /// The holidays in a date range: add, edit and delete.
    /// </summary>
    public class HolidayListForm : ListForm
    {
        public HolidayListForm()
        {
            Name = "HolidayListForm";
            Text = "تعطیلات";
            DisplayDate = true;
            // A new holiday starts on today's date. The delete check returns "" for every id, so
            // no holiday is refused deletion here.
            AddEditButtons(() => new Holiday { Date = DateTime.Today }, Edit, id => "", Holiday.Delete);
            AddColumns("Date", "تاریخ", "Name", "مناسبت");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Holiday.GetList(faDateFrom.Value, faDateTo.Value));
        }

        private void Edit(Holiday item)
        {
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            // An ID above 0 marks an existing holiday and sets the edit title; otherwise the title
            // is for a new one.
            ShowEditDialog(item.ID > 0 ? "ویرایش تعطیلی" : "تعطیلی جدید", new[] { "تاریخ", "مناسبت" }, new Control[] { txtDate, txtName }, () =>
            {
                // Refuse rejects a missing date or a blank name. The item is only changed and
                // saved after both checks pass.
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                if (txtName.Text.Trim() == "")
                    return Refuse("نام مناسبت را وارد کنید");
                item.Date = txtDate.Value.Value;
                item.Name = txtName.Text.Trim();
                // Existing rows are updated and new ones inserted, both with the trimmed name.
                if (item.ID > 0)
                    Holiday.Update(item);
                else
                    Holiday.Insert(item);
                return true;
            });
        }
    }
}
