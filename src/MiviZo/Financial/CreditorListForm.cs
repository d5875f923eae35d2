using System;
using System.Windows.Forms;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Controls;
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
            AddEditButtons();
            cmbGroup = AddFilter("گروه", PersonGroup.GetList());
            cmbPerson = AddFilter("شخص", Person.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "PersonInfo.Name", "شخص", "PersonGroupInfo.Name", "گروه", "Price", "مبلغ", "Desc", "توضیحات");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Creditor.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson) }), x => x.Price);
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            Edit(new Creditor { Date = DateTime.Today });
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                Edit(Selected<Creditor>());
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSelected(id => Creditor.CanDelete(id) == DeleteStates.OK ? "" : "این بستانکاری قابل حذف نیست", Creditor.Delete);
        }

        private void Edit(Creditor item)
        {
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = item.Price.ToString() };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            ShowEditDialog(item.ID > 0 ? "ویرایش بستانکاری" : "بستانکاری جدید", new[] { "شخص", "تاریخ", "مبلغ", "توضیحات" },
                new Control[] { cmbPersonBox, txtDate, txtPrice, txtDesc }, () =>
            {
                if (cmbPersonBox.SelectedItem == null)
                    return Refuse("شخص را انتخاب کنید");
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                if (txtPrice.GetValue() <= 0)
                    return Refuse("مبلغ را وارد کنید");
                item.PersonInfo = (Person)cmbPersonBox.SelectedItem;
                item.Date = txtDate.Value.Value;
                item.Price = txtPrice.GetValue();
                item.Desc = txtDesc.Text.Trim();
                if (item.ID > 0)
                    Creditor.Update(item);
                else
                    Creditor.Insert(item);
                return true;
            });
        }
    }
}
