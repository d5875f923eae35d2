/*
 * Lists costs through Cost.GetList, filtered by date range, cost kind and bank, with the Price
 * column summed. One dialog both adds and edits, and delete is allowed only when Cost.CanDelete
 * returns OK.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.Financial
{
    /// <summary>
    /// The costs in a date range, by kind and bank, with their sum: add, edit and delete.
    /// </summary>
    public class CostListForm : ListForm
    {
        private readonly ToolStripComboBox cmbCostType;
        private readonly ToolStripComboBox cmbBank;

        public CostListForm()
        {
            Name = "CostListForm";
            Text = "هزینه ها";
            DisplayDate = true;
            // The refusal function returns an empty text when the cost may be deleted, and a
            // message otherwise.
            AddEditButtons(() => new Cost { Date = DateTime.Today }, Edit, id => Cost.CanDelete(id) == DeleteStates.OK ? "" : "این هزینه قابل حذف نیست", Cost.Delete);
            cmbCostType = AddFilter("نوع هزینه", CostType.GetList());
            cmbBank = AddFilter("بانک", Bank.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "CostTypeInfo.Name", "نوع هزینه", "Price", "مبلغ", "BankInfo.Name", "بانک", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            // The second argument picks the value that is summed over the shown rows.
            ShowRows(Cost.GetList(faDateFrom.Value, faDateTo.Value, IdOf(cmbCostType), IdOf(cmbBank)), x => x.Price);
        }

        private void Edit(Cost item)
        {
            // -1 is passed when the cost has no kind yet.
            ComboBox cmbCostTypeBox = EntityBox("cmbCostType", CostType.GetList(), item.CostTypeInfo == null ? -1 : item.CostTypeInfo.ID);
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), item.BankInfo == null ? -1 : item.BankInfo.ID);
            ShowAmountDialog(item.ID > 0 ? "ویرایش هزینه" : "هزینه جدید", "نوع هزینه", cmbCostTypeBox, cmbBankBox, item.Date, item.Price, item.Desc, (date, price, desc) =>
            {
                item.CostTypeInfo = (CostType)cmbCostTypeBox.SelectedItem;
                item.Date = date;
                item.Price = price;
                item.BankInfo = (Bank)cmbBankBox.SelectedItem;
                item.Desc = desc;
                // An ID above zero means an existing row, so the cost is updated; otherwise it is
                // inserted.
                if (item.ID > 0)
                    Cost.Update(item);
                else
                    Cost.Insert(item);
            });
        }
    }
}
