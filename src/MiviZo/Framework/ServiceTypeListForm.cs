/*
 * Lists the kinds of service with their price, filtered by status, and registers the factory,
 * editor, delete refusal and delete with the base list form. DeleteRefusal turns the flags from
 * ServiceType.CanDelete into the message shown. Edit requires a unique, non-blank name before it
 * writes the name, price and description and inserts or updates by ID.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The kinds of service with their price: add, edit, the active switch, and delete but for
    /// the two built-in kinds and one that services use.
    /// </summary>
    public class ServiceTypeListForm : ListForm
    {
        /// <summary>
        /// Read by FillMethod every time the rows are shown.
        /// </summary>
        private readonly ToolStripComboBox cmbStatus;

        public ServiceTypeListForm()
        {
            Name = "ServiceTypeListForm";
            Text = "انواع خدمات";
            AddEditButtons(() => new ServiceType(), Edit, DeleteRefusal, ServiceType.Delete);
            AddStatusSwitch<ServiceType>(x => x.Status, ServiceType.ChangeStatus);
            cmbStatus = AddFilter("وضعیت", new[] { "فعال", "غیرفعال" });
            AddColumns("ID", "کد", "Name", "نوع خدمت", "Price", "مبلغ", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(ServiceType.GetList(StatusOf(cmbStatus)));
        }

        private static string DeleteRefusal(int id)
        {
            ServiceTypeDeleteState state = ServiceType.CanDelete(id);
            // Both flags can be set at once; the system flag is tested first and its message wins.
            // An empty string, meaning the delete may go ahead, is returned only when neither flag
            // is set.
            return (state & ServiceTypeDeleteState.IsSystem) > 0 ? "این نوع خدمت قابل حذف نیست"
                : (state & ServiceTypeDeleteState.HasService) > 0 ? "برای این نوع خدمت، خدمات ثبت شده است و قابل حذف نیست" : "";
        }

        private void Edit(ServiceType item)
        {
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            // HasDecimal is left unset, unlike the sessions box of the class editor.
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = item.Price.ToString() };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            ShowEditDialog(item.ID > 0 ? "ویرایش نوع خدمت" : "نوع خدمت جدید", new[] { "نوع خدمت", "مبلغ", "توضیحات" }, new Control[] { txtName, txtPrice, txtDesc }, () =>
            {
                if (txtName.Text.Trim() == "")
                    return Refuse("نام نوع خدمت را وارد کنید");
                // Blank names are refused first, so the duplicate check only sees non-blank text.
                if (ServiceType.CheckDuplicate(item.ID, txtName.Text))
                    return Refuse("نام نوع خدمت تکراری است");
                item.Name = txtName.Text.Trim();
                // Price comes from GetValue, not from the box's text.
                item.Price = txtPrice.GetValue();
                item.Desc = txtDesc.Text.Trim();
                // An ID above zero updates; otherwise the new kind is inserted.
                if (item.ID > 0)
                    ServiceType.Update(item);
                else
                    ServiceType.Insert(item);
                return true;
            });
        }
    }
}
