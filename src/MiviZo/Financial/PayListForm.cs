using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Financial
{
    /// <summary>
    /// The payments to people in a date range, by group, person and bank, with their sum: add,
    /// edit and delete.
    /// </summary>
    public class PayListForm : ListForm
    {
        private readonly ToolStripComboBox cmbGroup;
        private readonly ToolStripComboBox cmbPerson;
        private readonly ToolStripComboBox cmbBank;

        public PayListForm()
        {
            Name = "PayListForm";
            Text = "پرداخت ها";
            DisplayDate = true;
            AddEditButtons();
            cmbGroup = AddFilter("گروه", PersonGroup.GetList());
            cmbPerson = AddFilter("شخص", Person.GetList());
            cmbBank = AddFilter("بانک", Bank.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "PersonInfo.Name", "شخص", "PersonGroupInfo.Name", "گروه", "Price", "مبلغ", "BankInfo.Name", "بانک", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Pay.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson), BankID = IdOf(cmbBank) }), x => x.Price);
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            Edit(new Pay { Date = DateTime.Today });
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                Edit(Selected<Pay>());
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSelected(id => Pay.CanDelete(id) == DeleteStates.OK ? "" : "این پرداخت قابل حذف نیست", Pay.Delete);
        }

        private void Edit(Pay item)
        {
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = item.Price.ToString() };
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), item.BankInfo == null ? -1 : item.BankInfo.ID);
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            ShowEditDialog(item.ID > 0 ? "ویرایش پرداخت" : "پرداخت جدید", new[] { "شخص", "تاریخ", "مبلغ", "بانک", "توضیحات" },
                new Control[] { cmbPersonBox, txtDate, txtPrice, cmbBankBox, txtDesc }, () =>
            {
                if (cmbPersonBox.SelectedItem == null)
                    return Refuse("شخص را انتخاب کنید");
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                if (txtPrice.GetValue() <= 0)
                    return Refuse("مبلغ را وارد کنید");
                if (cmbBankBox.SelectedItem == null)
                    return Refuse("بانک را انتخاب کنید");
                item.PersonInfo = (Person)cmbPersonBox.SelectedItem;
                item.Date = txtDate.Value.Value;
                item.Price = txtPrice.GetValue();
                item.BankInfo = (Bank)cmbBankBox.SelectedItem;
                item.Desc = txtDesc.Text.Trim();
                if (item.ID > 0)
                    Pay.Update(item);
                else
                    Pay.Insert(item);
                return true;
            });
        }
    }
}
