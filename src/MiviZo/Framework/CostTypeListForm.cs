/*
 * Lists the kinds of cost filtered by status, and registers the factory, editor, delete refusal
 * and delete with the base list form. DeleteRefusal turns the flags from CostType.CanDelete into
 * the message shown. Edit requires a unique, non-blank name before it inserts or updates by ID.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The kinds of cost: add, edit, the active switch, and delete but for the reserved kind and
    /// one that costs use.
    /// </summary>
    public class CostTypeListForm : ListForm
    {
        /// <summary>
        /// Read by FillMethod every time the rows are shown.
        /// </summary>
        private readonly ToolStripComboBox cmbStatus;

        public CostTypeListForm()
        {
            Name = "CostTypeListForm";
            Text = "انواع هزینه";
            AddEditButtons(() => new CostType(), Edit, DeleteRefusal, CostType.Delete);
            AddStatusSwitch<CostType>(x => x.Status, CostType.ChangeStatus);
            cmbStatus = AddFilter("وضعیت", new[] { "فعال", "غیرفعال" });
            AddColumns("ID", "کد", "Name", "نوع هزینه");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(CostType.GetList(StatusOf(cmbStatus)));
        }

        private static string DeleteRefusal(int id)
        {
            CostTypeDeleteState state = CostType.CanDelete(id);
            // CanDelete answers with flags, so both can be set at once; the protected flag is
            // tested first and its message wins. An empty string, meaning the delete may go ahead,
            // is returned only when neither flag is set.
            return (state & CostTypeDeleteState.ProtectedValue) > 0 ? "این نوع هزینه قابل حذف نیست"
                : (state & CostTypeDeleteState.HasCost) > 0 ? "برای این نوع هزینه، هزینه ثبت شده است و قابل حذف نیست" : "";
        }

        private void Edit(CostType item)
        {
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            ShowEditDialog(item.ID > 0 ? "ویرایش نوع هزینه" : "نوع هزینه جدید", new[] { "نوع هزینه" }, new Control[] { txtName }, () =>
            {
                if (txtName.Text.Trim() == "")
                    return Refuse("نام نوع هزینه را وارد کنید");
                if (CostType.CheckDuplicate(item.ID, txtName.Text))
                    return Refuse("نام نوع هزینه تکراری است");
                // The name is trimmed only when it is stored, after both checks have passed.
                item.Name = txtName.Text.Trim();
                // An ID above zero updates the existing kind; otherwise the new one is inserted.
                if (item.ID > 0)
                    CostType.Update(item);
                else
                    CostType.Insert(item);
                return true;
            });
        }
    }
}
