/*
 * Lists receipts through Receive.GetList, filtered by date range, group, person and bank, with
 * Price summed. A single receipt is added or edited in a dialog, a group receipt applies one
 * amount and bank to every member of a chosen group, and receipts can be imported from Excel.
 * Before a delete, DeleteRefusal names each record kind that still refers to the receipt.
 */
using System;
using System.Windows.Forms;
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
            // DeleteRefusal takes the place of a simple OK check, so the message can list what
            // blocks the delete.
            AddEditButtons(() => new Receive { Date = DateTime.Today }, Edit, DeleteRefusal, Receive.Delete);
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
            ShowRows(Receive.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson), BankID = IdOf(cmbBank) }), x => x.Price);
        }

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            // Sends a message for the selected receipt's ID.
            Receive.SendSMS(Selected<Receive>().ID, false);
        }

        /// <summary>
        /// Returns an empty text when nothing blocks the delete. Otherwise it returns one message
        /// naming each blocking kind, in a fixed order.
        /// </summary>
        private static string DeleteRefusal(int id)
        {
            ReceiveDeleteState state = Receive.CanDelete(id);
            string str = "";
            // Each set flag appends its name and a comma. For example, HasService with HasFactor
            // gives two names, and TrimEnd drops the final comma, leaving the two names joined by
            // a single comma.
            str += (state & ReceiveDeleteState.HasService) > 0 ? "خدمات," : "";
            str += (state & ReceiveDeleteState.HasPersonClassDetail) > 0 ? "ثبت نام کلاس," : "";
            str += (state & ReceiveDeleteState.HasFactor) > 0 ? "فاکتور," : "";
            return str == "" ? "" : "این دریافت برای " + str.TrimEnd(',') + " ثبت شده است و قابل حذف نیست";
        }

        protected override void btnGroupAdd_Click(object sender, EventArgs e)
        {
            ComboBox cmbGroupBox = GroupBox();
            // Preselects the default bank, or -1 when there is none.
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), Bank.GetDefault()?.ID ?? -1);
            ShowAmountDialog("دریافت گروهی", "گروه", cmbGroupBox, cmbBankBox, DateTime.Today, 0, "", (date, price, desc) =>
                Receive.InsertGroup(Members(cmbGroupBox), new Receive { Date = date, Price = price, BankInfo = (Bank)cmbBankBox.SelectedItem, Desc = desc }));
        }

        protected override void btnExcel_Click(object sender, EventArgs e)
        {
            Receive.ImportExcel();
            FillMethod();
        }

        private void Edit(Receive item)
        {
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            // An existing receipt shows its own bank, and a new one shows the default bank.
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), (item.ID > 0 ? item.BankInfo : Bank.GetDefault())?.ID ?? -1);
            ShowAmountDialog(item.ID > 0 ? "ویرایش دریافت" : "دریافت جدید", "شخص", cmbPersonBox, cmbBankBox, item.Date, item.Price, item.Desc, (date, price, desc) =>
            {
                item.PersonInfo = (Person)cmbPersonBox.SelectedItem;
                item.Date = date;
                item.Price = price;
                item.BankInfo = (Bank)cmbBankBox.SelectedItem;
                item.Desc = desc;
                if (item.ID > 0)
                    Receive.Update(item);
                else
                    Receive.Insert(item);
            });
        }
    }
}
