using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Controls;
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
            AddEditButtons();
            cmbCostType = AddFilter("نوع هزینه", CostType.GetList());
            cmbBank = AddFilter("بانک", Bank.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "CostTypeInfo.Name", "نوع هزینه", "Price", "مبلغ", "BankInfo.Name", "بانک", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Cost.GetList(faDateFrom.Value, faDateTo.Value, IdOf(cmbCostType), IdOf(cmbBank)), x => x.Price);
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            Edit(new Cost { Date = DateTime.Today });
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                Edit(Selected<Cost>());
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSelected(id => Cost.CanDelete(id) == DeleteStates.OK ? "" : "این هزینه قابل حذف نیست", Cost.Delete);
        }

        private void Edit(Cost item)
        {
            ComboBox cmbCostTypeBox = EntityBox("cmbCostType", CostType.GetList(), item.CostTypeInfo == null ? -1 : item.CostTypeInfo.ID);
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = item.Price.ToString() };
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), item.BankInfo == null ? -1 : item.BankInfo.ID);
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            ShowEditDialog(item.ID > 0 ? "ویرایش هزینه" : "هزینه جدید", new[] { "نوع هزینه", "تاریخ", "مبلغ", "بانک", "توضیحات" },
                new Control[] { cmbCostTypeBox, txtDate, txtPrice, cmbBankBox, txtDesc }, () =>
            {
                if (cmbCostTypeBox.SelectedItem == null)
                    return Refuse("نوع هزینه را انتخاب کنید");
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                if (txtPrice.GetValue() <= 0)
                    return Refuse("مبلغ را وارد کنید");
                if (cmbBankBox.SelectedItem == null)
                    return Refuse("بانک را انتخاب کنید");
                item.CostTypeInfo = (CostType)cmbCostTypeBox.SelectedItem;
                item.Date = txtDate.Value.Value;
                item.Price = txtPrice.GetValue();
                item.BankInfo = (Bank)cmbBankBox.SelectedItem;
                item.Desc = txtDesc.Text.Trim();
                if (item.ID > 0)
                    Cost.Update(item);
                else
                    Cost.Insert(item);
                return true;
            });
        }
    }
}
