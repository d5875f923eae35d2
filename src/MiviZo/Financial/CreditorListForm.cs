/*
 * Lists creditor entries through Creditor.GetList, filtered by date range, group and person, with
 * Price summed. A single entry is added or edited in a dialog. A group entry writes one amount for
 * every member of the chosen group, and an Excel import adds entries in bulk.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.Financial
{
    /// <summary>
    /// What is owed to people, in a date range, by group and person, with its sum: add,
    /// edit and delete.
    /// </summary>
    public class CreditorListForm : ListForm
    {
        private readonly ToolStripComboBox cmbGroup;
        private readonly ToolStripComboBox cmbPerson;

        public CreditorListForm()
        {
            Name = "CreditorListForm";
            Text = "بستانکاران";
            DisplayDate = true;
            // A new entry carries only today's date until the dialog fills it in.
            AddEditButtons(() => new Creditor { Date = DateTime.Today }, Edit, id => Creditor.CanDelete(id) == DeleteStates.OK ? "" : "این بستانکاری قابل حذف نیست", Creditor.Delete);
            AddButton("btnGroupAdd", "ثبت گروهی", btnGroupAdd_Click, false);
            AddButton("btnExcel", "Excel", btnExcel_Click, false);
            cmbGroup = AddFilter("گروه", PersonGroup.GetList());
            cmbPerson = AddFilter("شخص", Person.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "PersonInfo.Name", "شخص", "PersonGroupInfo.Name", "گروه", "Price", "مبلغ", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Creditor.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson) }), x => x.Price);
        }

        protected override void btnGroupAdd_Click(object sender, EventArgs e)
        {
            ComboBox cmbGroupBox = GroupBox();
            // The dialog's values become one template creditor, which InsertGroup receives
            // together with the members of the chosen group.
            ShowAmountDialog("بستانکاری گروهی", "گروه", cmbGroupBox, null, DateTime.Today, 0, "", (date, price, desc) =>
                Creditor.InsertGroup(Members(cmbGroupBox), new Creditor { Date = date, Price = price, Desc = desc }));
        }

        protected override void btnExcel_Click(object sender, EventArgs e)
        {
            Creditor.ImportExcel();
            // Refills the list so that the imported rows appear.
            FillMethod();
        }

        private void Edit(Creditor item)
        {
            // The person box starts on the entry's person, or on -1 for a new entry.
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            ShowAmountDialog(item.ID > 0 ? "ویرایش بستانکاری" : "بستانکاری جدید", "شخص", cmbPersonBox, null, item.Date, item.Price, item.Desc, (date, price, desc) =>
            {
                item.PersonInfo = (Person)cmbPersonBox.SelectedItem;
                item.Date = date;
                item.Price = price;
                item.Desc = desc;
                // An ID above zero updates the row; anything else inserts a new one.
                if (item.ID > 0)
                    Creditor.Update(item);
                else
                    Creditor.Insert(item);
            });
        }
    }
}
