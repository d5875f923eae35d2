/*
 * Lists banks through Bank.GetList, filtered by status, with the Amount balance summed. The dialog
 * edits the name, account, card and IBAN numbers, opening balance and notes, and refuses an empty
 * or duplicate name. DeleteRefusal turns Bank.CanDelete's flags into a message. The system bank
 * gets a fixed refusal, and any other bank lists every kind of record that uses it. A button marks
 * the selected bank as the default.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The banks and cash boxes with their balance: add, edit, the active switch, and delete but
    /// for the system bank and one that payments, receipts, costs, transfers or invoices use.
    /// </summary>
    public class BankListForm : ListForm
    {
        private readonly ToolStripComboBox cmbStatus;

        public BankListForm()
        {
            Name = "BankListForm";
            Text = "بانک ها و صندوق ها";
            // new Bank() gives a blank bank, which the dialog treats as new when its ID is not
            // above zero.
            AddEditButtons(() => new Bank(), Edit, DeleteRefusal, Bank.Delete);
            // The switch reads each row's Status and changes it through Bank.ChangeStatus.
            AddStatusSwitch<Bank>(x => x.Status, Bank.ChangeStatus);
            cmbStatus = AddFilter("وضعیت", new[] { "فعال", "غیرفعال" });
            AddColumns("ID", "کد", "Name", "نام", "No", "شماره حساب", "Cart", "شماره کارت", "Shaba", "شبا", "FirstAmount", "موجودی اولیه", "Amount", "موجودی", "Desc", "توضیحات");
            // Passes the selected row's ID to Bank.SetDefault.
            AddButton("btnDefault", "پیش فرض", (s, e) => Bank.SetDefault(Selected<Bank>().ID), true);
            Init(this);
        }

        protected override void FillMethod()
        {
            // Sums Amount, the current balance, rather than FirstAmount.
            ShowRows(Bank.GetList(new SearchFilter { Status = StatusOf(cmbStatus) }), x => x.Amount);
        }

        private static string DeleteRefusal(int id)
        {
            BankDeleteState state = Bank.CanDelete(id);
            // The system bank is checked first and returns before any other flag is looked at.
            if ((state & BankDeleteState.SystemBank) > 0)
                return "این بانک قابل حذف نیست";
            string str = "";
            str += (state & BankDeleteState.Payment) > 0 ? "پرداخت," : "";
            str += (state & BankDeleteState.Receive) > 0 ? "دریافت," : "";
            str += (state & BankDeleteState.Cost) > 0 ? "هزینه," : "";
            str += (state & BankDeleteState.Transfer) > 0 ? "انتقال," : "";
            // Income and Factor share one name. For example, Payment with both Income and Factor
            // lists the payment name and then the invoice name only once.
            str += (state & (BankDeleteState.Income | BankDeleteState.Factor)) > 0 ? "فاکتور," : "";
            return str == "" ? "" : "برای این بانک " + str.TrimEnd(',') + " ثبت شده است و قابل حذف نیست";
        }

        private void Edit(Bank item)
        {
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            TextBox txtNo = new TextBox { Name = "txtNo", Text = item.No };
            TextBox txtCart = new TextBox { Name = "txtCart", Text = item.Cart };
            TextBox txtShaba = new TextBox { Name = "txtShaba", Text = item.Shaba };
            // Negative input is accepted, so the opening balance may be below zero.
            NumericTextBox txtFirstAmount = new NumericTextBox { Name = "txtFirstAmount", Text = item.FirstAmount.ToString(), AcceptNegative = true };
            TextBox txtDesc = new TextBox { Name = "txtDesc", Text = item.Desc };
            ShowEditDialog(item.ID > 0 ? "ویرایش بانک" : "بانک جدید", new[] { "نام", "شماره حساب", "شماره کارت", "شبا", "موجودی اولیه", "توضیحات" },
                new Control[] { txtName, txtNo, txtCart, txtShaba, txtFirstAmount, txtDesc }, () =>
            {
                if (txtName.Text.Trim() == "")
                    return Refuse("نام بانک را وارد کنید");
                // The duplicate check receives the bank's own ID together with the typed name.
                if (Bank.CheckDuplicate(item.ID, txtName.Text))
                    return Refuse("نام بانک تکراری است");
                // The name is stored trimmed, while the account, card and IBAN numbers are stored
                // as typed.
                item.Name = txtName.Text.Trim();
                item.No = txtNo.Text;
                item.Cart = txtCart.Text;
                item.Shaba = txtShaba.Text;
                item.FirstAmount = txtFirstAmount.GetValue();
                item.Desc = txtDesc.Text.Trim();
                if (item.ID > 0)
                    Bank.Update(item);
                else
                    Bank.Insert(item);
                // True closes the dialog after the insert or update.
                return true;
            });
        }
    }
}
