/*
 * Lists the sports filtered by status, and registers the factory, editor, delete refusal and
 * delete with the base list form. DeleteRefusal turns the flags from Sport.CanDelete into the
 * message shown. Edit requires a unique, non-blank name before it inserts or updates by ID.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The sports: add, edit, the active switch, and delete but for the reserved sport and one
    /// that has classes.
    /// </summary>
    public class SportListForm : ListForm
    {
        /// <summary>
        /// Read by FillMethod every time the rows are shown.
        /// </summary>
        private readonly ToolStripComboBox cmbStatus;

        public SportListForm()
        {
            Name = "SportListForm";
            Text = "رشته های ورزشی";
            AddEditButtons(() => new Sport(), Edit, DeleteRefusal, Sport.Delete);
            AddStatusSwitch<Sport>(x => x.Status, Sport.ChangeStatus);
            cmbStatus = AddFilter("وضعیت", new[] { "فعال", "غیرفعال" });
            AddColumns("ID", "کد", "Name", "نام رشته");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Sport.GetList(StatusOf(cmbStatus)));
        }

        private static string DeleteRefusal(int id)
        {
            SportDeleteState state = Sport.CanDelete(id);
            // Both flags can be set at once; the not-allowed flag is tested first and its message
            // wins. An empty string, meaning the delete may go ahead, is returned only when
            // neither flag is set.
            return (state & SportDeleteState.NotAllowToDelete) > 0 ? "این رشته قابل حذف نیست"
                : (state & SportDeleteState.HasClass) > 0 ? "برای این رشته کلاس ثبت شده است و قابل حذف نیست" : "";
        }

        private void Edit(Sport item)
        {
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            ShowEditDialog(item.ID > 0 ? "ویرایش رشته" : "رشته جدید", new[] { "نام رشته" }, new Control[] { txtName }, () =>
            {
                if (txtName.Text.Trim() == "")
                    return Refuse("نام رشته را وارد کنید");
                if (Sport.CheckDuplicate(item.ID, txtName.Text))
                    return Refuse("نام رشته تکراری است");
                // The name is trimmed only when it is stored, after both checks have passed.
                item.Name = txtName.Text.Trim();
                if (item.ID > 0)
                    Sport.Update(item);
                else
                    Sport.Insert(item);
                return true;
            });
        }
    }
}
