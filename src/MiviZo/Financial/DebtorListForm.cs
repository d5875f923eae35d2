using System;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.Financial
{
    /// <summary>
    /// What people owe, in a date range, by group and person, with its sum: add,
    /// edit and delete.
    /// </summary>
    public class DebtorListForm : ListForm
    {
        private readonly ToolStripComboBox cmbGroup;
        private readonly ToolStripComboBox cmbPerson;

        public DebtorListForm()
        {
            Name = "DebtorListForm";
            Text = "بدهکاران";
            DisplayDate = true;
            AddEditButtons(() => new Debtor { Date = DateTime.Today }, Edit, id => Debtor.CanDelete(id) == DeleteStates.OK ? "" : "این بدهی قابل حذف نیست", Debtor.Delete);
            cmbGroup = AddFilter("گروه", PersonGroup.GetList());
            cmbPerson = AddFilter("شخص", Person.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "PersonInfo.Name", "شخص", "PersonGroupInfo.Name", "گروه", "Price", "مبلغ", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Debtor.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson) }), x => x.Price);
        }

        private void Edit(Debtor item)
        {
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            ShowAmountDialog(item.ID > 0 ? "ویرایش بدهی" : "بدهی جدید", "شخص", cmbPersonBox, null, item.Date, item.Price, item.Desc, (date, price, desc) =>
            {
                item.PersonInfo = (Person)cmbPersonBox.SelectedItem;
                item.Date = date;
                item.Price = price;
                item.Desc = desc;
                if (item.ID > 0)
                    Debtor.Update(item);
                else
                    Debtor.Insert(item);
            });
        }
    }
}
