/*
 * Lists transfers between banks through Transfer.GetList, filtered by date range, source bank and
 * destination bank, with Price summed. The dialog refuses a missing bank, the same position chosen
 * in both bank boxes, a missing date or a price that is not positive. Only then does it copy the
 * fields and update or insert the transfer.
 */
using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Financial
{
    /// <summary>
    /// The transfers between banks in a date range, by source and destination, with their sum:
    /// add, edit and delete.
    /// </summary>
    public class TransferListForm : ListForm
    {
        private readonly ToolStripComboBox cmbFromBank;
        private readonly ToolStripComboBox cmbToBank;

        public TransferListForm()
        {
            Name = "TransferListForm";
            Text = "انتقال بین بانک ها";
            DisplayDate = true;
            // Delete is allowed only when Transfer.CanDelete returns OK.
            AddEditButtons(() => new Transfer { Date = DateTime.Today }, Edit, id => Transfer.CanDelete(id) == DeleteStates.OK ? "" : "این انتقال قابل حذف نیست", Transfer.Delete);
            cmbFromBank = AddFilter("از بانک", Bank.GetList());
            cmbToBank = AddFilter("به بانک", Bank.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "BankInfo1.Name", "از بانک", "BankInfo2.Name", "به بانک", "Price", "مبلغ", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            // BankInfo1 is the source and BankInfo2 the destination in both the filter and the
            // columns.
            ShowRows(Transfer.GetList(faDateFrom.Value, faDateTo.Value, IdOf(cmbFromBank), IdOf(cmbToBank)), x => x.Price);
        }

        private void Edit(Transfer item)
        {
            // Each box starts on the transfer's bank, or on -1 when that bank is null.
            ComboBox cmbFrom = EntityBox("cmbFromBank", Bank.GetList(), item.BankInfo1 == null ? -1 : item.BankInfo1.ID);
            ComboBox cmbTo = EntityBox("cmbToBank", Bank.GetList(), item.BankInfo2 == null ? -1 : item.BankInfo2.ID);
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = item.Price.ToString() };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            ShowEditDialog(item.ID > 0 ? "ویرایش انتقال" : "انتقال جدید", new[] { "از بانک", "به بانک", "تاریخ", "مبلغ", "توضیحات" },
                new Control[] { cmbFrom, cmbTo, txtDate, txtPrice, txtDesc }, () =>
            {
                if (cmbFrom.SelectedItem == null || cmbTo.SelectedItem == null)
                    return Refuse("بانک مبدا و مقصد را انتخاب کنید");
                // The two boxes are compared by their selected positions; both are filled from
                // Bank.GetList.
                if (cmbFrom.SelectedIndex == cmbTo.SelectedIndex)
                    return Refuse("بانک مبدا و مقصد نباید یکسان باشند");
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                // A price of zero or below is refused. For example, an entry of 0 never reaches
                // Insert.
                if (txtPrice.GetValue() <= 0)
                    return Refuse("مبلغ را وارد کنید");
                // Fields are written only after all four checks pass.
                item.BankInfo1 = (Bank)cmbFrom.SelectedItem;
                item.BankInfo2 = (Bank)cmbTo.SelectedItem;
                item.Date = txtDate.Value.Value;
                item.Price = txtPrice.GetValue();
                item.Desc = txtDesc.Text.Trim();
                if (item.ID > 0)
                    Transfer.Update(item);
                else
                    Transfer.Insert(item);
                // Returning true accepts the dialog after the save.
                return true;
            });
        }
    }
}
