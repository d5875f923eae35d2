/*
 * Lists payments through Pay.GetList, filtered by date range, group, person and bank, with Price
 * summed. Single payments are added or edited in a dialog. A group payment applies one amount and
 * bank to every member of a chosen group. Payments can also be imported from Excel, and a text
 * message can be sent for the selected row.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Classes;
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
            // The refusal text stays empty only when Pay.CanDelete returns OK.
            AddEditButtons(() => new Pay { Date = DateTime.Today }, Edit, id => Pay.CanDelete(id) == DeleteStates.OK ? "" : "این پرداخت قابل حذف نیست", Pay.Delete);
            AddButton("btnGroupAdd", "ثبت گروهی", btnGroupAdd_Click, false);
            AddButton("btnExcel", "Excel", btnExcel_Click, false);
            cmbGroup = AddFilter("گروه", PersonGroup.GetList());
            cmbPerson = AddFilter("شخص", Person.GetList());
            cmbBank = AddFilter("بانک", Bank.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "PersonInfo.Name", "شخص", "PersonGroupInfo.Name", "گروه", "Price", "مبلغ", "BankInfo.Name", "بانک", "Desc", "توضیحات");
            AddButton("btnSMS", "پیامک", btnSMS_Click, true);
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Pay.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson), BankID = IdOf(cmbBank) }), x => x.Price);
        }

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            // Acts on the ID of the row that is currently selected.
            Pay.SendSMS(Selected<Pay>().ID, false);
        }

        protected override void btnGroupAdd_Click(object sender, EventArgs e)
        {
            ComboBox cmbGroupBox = GroupBox();
            // The bank box starts on the default bank, or on -1 when Bank.GetDefault returns null.
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), Bank.GetDefault()?.ID ?? -1);
            ShowAmountDialog("پرداخت گروهی", "گروه", cmbGroupBox, cmbBankBox, DateTime.Today, 0, "", (date, price, desc) =>
                Pay.InsertGroup(Members(cmbGroupBox), new Pay { Date = date, Price = price, BankInfo = (Bank)cmbBankBox.SelectedItem, Desc = desc }));
        }

        protected override void btnExcel_Click(object sender, EventArgs e)
        {
            Pay.ImportExcel();
            FillMethod();
        }

        private void Edit(Pay item)
        {
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            // An existing payment keeps its own bank, and a new one starts on the default bank. If
            // the chosen bank is null, -1 is passed.
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), (item.ID > 0 ? item.BankInfo : Bank.GetDefault())?.ID ?? -1);
            ShowAmountDialog(item.ID > 0 ? "ویرایش پرداخت" : "پرداخت جدید", "شخص", cmbPersonBox, cmbBankBox, item.Date, item.Price, item.Desc, (date, price, desc) =>
            {
                item.PersonInfo = (Person)cmbPersonBox.SelectedItem;
                item.Date = date;
                item.Price = price;
                item.BankInfo = (Bank)cmbBankBox.SelectedItem;
                item.Desc = desc;
                // ID above zero updates the stored payment; otherwise a new one is inserted.
                if (item.ID > 0)
                    Pay.Update(item);
                else
                    Pay.Insert(item);
            });
        }
    }
}
