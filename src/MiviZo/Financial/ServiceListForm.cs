/*
 * Lists services through Service.GetList, filtered by date range, service kind, group, person and
 * bank, with Price summed. Both the single and the group entry open the same dialog, the
 * five-argument Edit. The caller supplies the box that chooses the recipient and a save action,
 * which runs only after every check passes and every field has been copied into the item. A text
 * message can be sent for the selected row.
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
    /// The services given to people in a date range, by kind, group, person and bank, with their
    /// sum: add, edit and delete.
    /// </summary>
    public class ServiceListForm : ListForm
    {
        private readonly ToolStripComboBox cmbServiceType;
        private readonly ToolStripComboBox cmbGroup;
        private readonly ToolStripComboBox cmbPerson;
        private readonly ToolStripComboBox cmbBank;

        public ServiceListForm()
        {
            Name = "ServiceListForm";
            Text = "خدمات";
            DisplayDate = true;
            // Delete is allowed only when Service.CanDelete returns OK.
            AddEditButtons(() => new Service { Date = DateTime.Today }, Edit, id => Service.CanDelete(id) == DeleteStates.OK ? "" : "این خدمت قابل حذف نیست", Service.Delete);
            AddButton("btnGroupAdd", "ثبت گروهی", btnGroupAdd_Click, false);
            cmbServiceType = AddFilter("نوع خدمت", ServiceType.GetList());
            cmbGroup = AddFilter("گروه", PersonGroup.GetList());
            cmbPerson = AddFilter("شخص", Person.GetList());
            cmbBank = AddFilter("بانک", Bank.GetList());
            AddColumns("ID", "کد", "Date", "تاریخ", "ServiceTypeInfo.Name", "نوع خدمت", "PersonInfo.Name", "شخص", "PersonGroupInfo.Name", "گروه",
                "Price", "مبلغ", "Validate", "اعتبار تا", "BankInfo.Name", "بانک", "Detail", "شرح", "Desc", "توضیحات");
            AddButton("btnSMS", "پیامک", btnSMS_Click, true);
            Init(this);
        }

        protected override void FillMethod()
        {
            // Each filter box's ID narrows the search, and the total sums Price.
            ShowRows(Service.GetList(new SearchFilter { DateFrom = faDateFrom.Value, DateTo = faDateTo.Value, ServiceTypeID = IdOf(cmbServiceType), PersonGroupID = IdOf(cmbGroup), PersonID = IdOf(cmbPerson), BankID = IdOf(cmbBank) }), x => x.Price);
        }

        protected override void btnSMS_Click(object sender, EventArgs e)
        {
            // Sends a message for the selected service's ID.
            Service.SendSMS(Selected<Service>().ID, false);
        }

        protected override void btnGroupAdd_Click(object sender, EventArgs e)
        {
            // The group service is a new item, so its ID stays at the type's default and the
            // dialog treats it as new, which also lets the kind's price fill in.
            Service item = new Service { Date = DateTime.Today };
            ComboBox cmbGroupBox = GroupBox();
            // Here the recipient box lists groups, and save hands the filled item to InsertGroup
            // with the group's members.
            Edit(item, "خدمت گروهی", "گروه", cmbGroupBox, () => Service.InsertGroup(Members(cmbGroupBox), item, null, null));
        }

        private void Edit(Service item)
        {
            ComboBox cmbPersonBox = EntityBox("cmbPerson", Person.GetList(), item.PersonInfo == null ? -1 : item.PersonInfo.ID);
            // The single-person save sets the person first and then updates or inserts by ID.
            Edit(item, item.ID > 0 ? "ویرایش خدمت" : "خدمت جدید", "شخص", cmbPersonBox, () =>
            {
                // Save runs only after forBox passes the null check, so the person is never taken
                // from an empty choice.
                item.PersonInfo = (Person)cmbPersonBox.SelectedItem;
                if (item.ID > 0)
                    Service.Update(item);
                else
                    Service.Insert(item);
            });
        }

        /// <summary>
        /// The service dialog: forBox chooses whom it is for (forCaption); save writes the
        /// service once its fields are taken.
        /// </summary>
        private void Edit(Service item, string title, string forCaption, ComboBox forBox, Action save)
        {
            // Each existing reference preselects its entry, and -1 is passed when there is none.
            ComboBox cmbType = EntityBox("cmbServiceType", ServiceType.GetList(), item.ServiceTypeInfo == null ? -1 : item.ServiceTypeInfo.ID);
            EasyDateTime txtDate = new EasyDateTime { Name = "txtDate", Value = item.Date };
            NumericTextBox txtPrice = new NumericTextBox { Name = "txtPrice", Text = item.Price.ToString() };
            EasyDateTime txtValidate = new EasyDateTime { Name = "txtValidate", Value = item.Validate };
            ComboBox cmbBankBox = EntityBox("cmbBank", Bank.GetList(), item.BankInfo == null ? -1 : item.BankInfo.ID);
            TextBox txtDetail = new TextBox { Name = "txtDetail", Text = item.Detail };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            // A new service takes its kind's price.
            cmbType.SelectedIndexChanged += (s, e) =>
            {
                // Only a new service, with ID zero, takes the kind's price; editing an existing
                // one keeps its price when the kind changes.
                if (item.ID == 0 && cmbType.SelectedItem != null)
                    txtPrice.Text = ((ServiceType)cmbType.SelectedItem).Price.ToString();
            };
            ShowEditDialog(title, new[] { "نوع خدمت", forCaption, "تاریخ", "مبلغ", "اعتبار تا", "بانک", "شرح", "توضیحات" },
                new Control[] { cmbType, forBox, txtDate, txtPrice, txtValidate, cmbBankBox, txtDetail, txtDesc }, () =>
            {
                // The checks run in dialog order, and each returns before any field of item is
                // written, so a refused entry leaves item untouched.
                if (cmbType.SelectedItem == null)
                    return Refuse("نوع خدمت را انتخاب کنید");
                if (forBox.SelectedItem == null)
                    return Refuse(forCaption + " را انتخاب کنید");
                if (!txtDate.Value.HasValue)
                    return Refuse("تاریخ را وارد کنید");
                if (cmbBankBox.SelectedItem == null)
                    return Refuse("بانک را انتخاب کنید");
                item.ServiceTypeInfo = (ServiceType)cmbType.SelectedItem;
                item.Date = txtDate.Value.Value;
                item.Price = txtPrice.GetValue();
                // The validity date is copied as it stands, so it may stay empty, while the
                // service date must have a value.
                item.Validate = txtValidate.Value;
                item.BankInfo = (Bank)cmbBankBox.SelectedItem;
                item.Detail = txtDetail.Text.Trim();
                item.Desc = txtDesc.Text.Trim();
                // save sees the item with every field already filled from the dialog.
                save();
                return true;
            });
        }
    }
}
