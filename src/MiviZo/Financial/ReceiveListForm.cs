using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Financial
{
    /// <summary>
    /// The receipts from people in a date range, by group, person and bank, with their sum: add,
    /// edit and delete but for a receipt that services, enrolments or invoices use.
    /// </summary>
    public class ReceiveListForm : ListForm
    {
        private readonly ToolStripComboBox cmbGroup;
        private readonly ToolStripComboBox cmbPerson;
        private readonly ToolStripComboBox cmbBank;

        public ReceiveListForm()
        {
            Name = "ReceiveListForm";
            Text = "دریافت ها";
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
            ShowRows(Receive.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson), BankID = IdOf(cmbBank) }), x => x.Price);
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            Edit(new Receive { Date = DateTime.Today });
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                Edit(Selected<Receive>());
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSelected(id =>
            {
                ReceiveDeleteState state = Receive.CanDelete(id);
                string str = "";
                str += (state & ReceiveDeleteState.HasService) > 0 ? "خدمات," : "";
                str += (state & ReceiveDeleteState.HasPersonClassDetail) > 0 ? "ثبت نام کلاس," : "";
                str += (state & ReceiveDeleteState.HasFactor) > 0 ? "فاکتور," : "";
                return str == "" ? "" : "این دریافت برای " + str.TrimEnd(',') + " ثبت شده است و قابل حذف نیست";
            }, Receive.Delete);
        }

        private void Edit(Receive item)
        {
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = item.Price.ToString() };
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), item.BankInfo == null ? -1 : item.BankInfo.ID);
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            ShowEditDialog(item.ID > 0 ? "ویرایش دریافت" : "دریافت جدید", new[] { "شخص", "تاریخ", "مبلغ", "بانک", "توضیحات" },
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
                    Receive.Update(item);
                else
                    Receive.Insert(item);
                return true;
            });
        }
    }
}
