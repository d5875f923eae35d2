/*
 * Renders one finance record, chosen by id and kind, as a printable receipt in an embedded page
 * browser, and lets the user print, preview, set up the page or export it to PDF. The constructor
 * only stores the id, kind and print mode, and sets per-kind captions and which toggles are
 * visible; no query runs there. The form's Load event wires the page-size and key handlers and
 * calls ExecString for the first render. ExecString queries the record, fills a parallel label
 * list and value list, asks TicketPrinter for HTML and hands it to the browser. Every later toggle
 * or page-size change calls ExecString again, so each re-render runs a fresh query.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Classes.Constants;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using MiviZo.Properties;
using Formatting;
using HtmlExport;
using ReceiptPrinting;

namespace MiviZo.Financial
{
    public partial class FinancialPrintForm : LocalForm
    {
        /// <summary>
        /// Label column of the ticket. Every ExecString call builds it from scratch, and it always
        /// ends up with the same count as lstText: eight entries, or eleven for the check kinds.
        /// </summary>
        List<string> lstLine = null;
        /// <summary>
        /// Value column paired with lstLine. Both lists are replaced on each render, never appended
        /// to.
        /// </summary>
        List<string> lstText = null;
        /// <summary>
        /// Key of the record to print. It is concatenated into the WHERE clause of the query that
        /// _Type selects.
        /// </summary>
        private int _Id = 0;
        /// <summary>
        /// Drives the captions set in the constructor, and in ExecString the query, the address
        /// line and the kind-specific values.
        /// </summary>
        private FinanceTypes _Type;
        /// <summary>
        /// Thermal selects the dated ticket layout and the thermal address format. A4 and A5 both
        /// use the detailed layout and differ only through the page combo.
        /// </summary>
        private PrintTypes _PrintMode;

        /// <summary>
        /// Captions set per kind in the constructor. The bracketed ones are placeholders;
        /// ExecString replaces some of them in the HTML only for the Exchange software group, and
        /// only for Pay and Received.
        /// </summary>
        private string _Title = null;
        private string _LanguageName = null;
        private string _LanguageString = null;
        private string _Description = null;
        private string _Code = null;
        /// <summary>
        /// Set only for BuyCheck and SellCheck, and read only in the check-only branch of
        /// ExecString; it stays null for every other kind.
        /// </summary>
        private string _CustomerName = null;

        /// <summary>
        /// Control fields that InitializeComponent creates and lays out.
        /// </summary>
        private ToolStripButton btnPreview;
        private ToolStripButton btnPrint;
        private ToolStripButton btnPrintSetup;
        private ToolStrip tlsMain;
        private ToolStripSeparator tssPrint;
        private ToolStripComboBox cmbPage;
        private ToolStripButton btnExport;
        private ToolStrip tlsExtra;
        private PageBrowser webPrinter;
        private ToolStripCheckBox chbLanguage;
        private ToolStripCheckBox chbDescription;
        private ToolStripCheckBox chbUser;
        private ToolStripCheckBox chbDateTime;
        private ToolStripCheckBox chbCard;

        public FinancialPrintForm(int id, PrintTypes mode, FinanceTypes type)
        {
            // InitializeComponent has to run first, because both switches below write to controls
            // it creates.
            InitializeComponent();
            ControlTools.SetFormFont(this);

            this._Id = id;
            this._Type = type;
            this._PrintMode = mode;

            // SelectedIndex is assigned here, before Load_Form subscribes SelectedIndexChanged, so
            // this assignment does not trigger a render. For Thermal, and for any mode not listed,
            // the combo stays at index -1.
            switch (this._PrintMode)
            {
                case PrintTypes.A4:
                    this.cmbPage.SelectedIndex = 0;
                    break;
                case PrintTypes.A5:
                    this.cmbPage.SelectedIndex = 1;
                    break;
                case PrintTypes.Thermal:
                    // Thermal hides the page combo because the thermal path never passes the page
                    // flag to its builder. Only the window size and the export caption change.
                    this.Size = new System.Drawing.Size(550, 500);
                    this.cmbPage.Visible = false;
                    this.btnExport.Text = "صدور تمام صفحه";
                    break;
            }

            // The captions of each type; ExecString reads the plain columns ("Amount", "Date",
            // "Description", ...) of every type's row.
            switch (type)
            {
                // Pay and PayLoan share captions; PayLoan differs only in the query. The date/time
                // and card toggles are hidden because only the check kinds read them in
                // ExecString.
                case FinanceTypes.Pay:
                case FinanceTypes.PayLoan:
                    this._Title = "[DocumentPay]";
                    this._LanguageName = "[LanguageName]";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Description]";
                    this._Code = "";
                    this.chbLanguage.Text = "نام بانک";
                    this.chbDescription.Text = "شرح واریز";
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ حواله پرداخت";
                    break;
                case FinanceTypes.Received:
                case FinanceTypes.ReceivedLoan:
                    this._Title = "[DocumentReceived]";
                    this._LanguageName = "[LanguageName]";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Description]";
                    this._Code = "";
                    this.chbLanguage.Text = "نام بانک";
                    this.chbDescription.Text = "شرح واریز";
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ حواله دریافت";
                    break;
                // Cost, Harvest, Fund and Wage use literal Persian captions instead of
                // placeholders, so the Exchange replacements in ExecString never touch them.
                case FinanceTypes.Cost:
                    this._Title = "حواله هزینه";
                    this._LanguageName = "شماره حواله";
                    this._LanguageString = "مبلغ به حروف";
                    this._Description = "شرح حساب";
                    this._Code = "حواله هزینه";
                    this.chbLanguage.Text = "شماره حواله";
                    this.chbDescription.Text = "شرح حساب";
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ برگه هزینه";
                    break;
                case FinanceTypes.Income:
                    this._Title = "[Income]";
                    this._LanguageName = "[InComeName]";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Description]";
                    this._Code = "";
                    this.chbLanguage.Text = "نام حساب";
                    this.chbDescription.Text = "شرح حساب";
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ سند دریافت";
                    break;
                // Transfer and Dealing hide the description toggle because their value branch in
                // ExecString always adds its two values and ignores chbDescription.
                case FinanceTypes.Transfer:
                    this._Title = "[TransferTitle]";
                    this._LanguageName = "";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "";
                    this._Code = "[TransferNumber]";
                    this.chbLanguage.Text = "واحد پول  ";
                    this.chbDescription.Text = "شرح انتقال";
                    this.chbDescription.Visible = false;
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ برگه انتقال";
                    break;
                case FinanceTypes.Dealing:
                    this._Title = "سند صرافی";
                    this._LanguageName = "فروشنده";
                    this._LanguageString = "[Code]";
                    this._Description = "";
                    this._Code = "کد تراکنش";
                    this.chbLanguage.Text = "موجودی فروشنده";
                    this.chbDescription.Text = "موجودی خریدار";
                    this.chbDescription.Visible = false;
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ برگه صرافی";
                    break;
                // The check kinds keep all five toggles visible: chbDateTime gates the DoBill date
                // and chbCard gates the user name in ExecString's check-only branch.
                case FinanceTypes.BuyCheck:
                    this._Title = "سند رسید چک";
                    this._LanguageName = "[CheckName]";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Balance]";
                    this._Code = "[Code]";
                    this._CustomerName = "[CustomerName]";
                    this.chbLanguage.Text = "شماره حساب";
                    this.chbDescription.Text = "واحد پول";
                    this.Text = "چاپ رسید چک دریافتی";
                    break;
                case FinanceTypes.SellCheck:
                    this._Title = "سند پرداخت چک";
                    this._LanguageName = "[CheckName]";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Balance]";
                    this._Code = "[Code]";
                    this._CustomerName = "[CustomerName]";
                    this.chbDateTime.Text = "تاریخ چک";
                    this.chbLanguage.Text = "شماره حساب";
                    this.chbDescription.Text = "واحد پول";
                    this.Text = "چاپ رسید چک پرداختی";
                    break;
                case FinanceTypes.Harvest:
                    this._Title = "برگه واریز به حساب";
                    this._LanguageName = "بانک";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Description]";
                    this._Code = "حواله هزینه";
                    this.chbLanguage.Text = "نام بانک";
                    this.chbDescription.Text = "شماره حساب";
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ برگه واریز به حساب";
                    break;
                case FinanceTypes.Fund:
                    this._Title = "برگه برداشت از حساب";
                    this._LanguageName = "بانک";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Description]";
                    this._Code = "حواله هزینه";
                    this.chbLanguage.Text = "نام بانک";
                    this.chbDescription.Text = "شماره حساب";
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ برگه برداشت از حساب";
                    break;
                case FinanceTypes.Wage:
                    this._Title = "حواله حقوق";
                    this._LanguageName = "شماره حواله";
                    this._LanguageString = "[LanguageString]";
                    this._Description = "[Description]";
                    this._Code = "حواله هزینه";
                    this.chbLanguage.Text = "شماره حواله";
                    this.chbDescription.Text = "شماره حساب";
                    this.chbDateTime.Visible = false;
                    this.chbCard.Visible = false;
                    this.Text = "چاپ برگه حقوق";
                    break;
            }
        }

        #region " Event Handler "

        /// <summary>
        /// Handlers are attached only after construction, then the page renders once. The toggles'
        /// CheckedChanged handlers are wired in the designer after their initial Checked values are
        /// set, so they stay quiet until the user clicks.
        /// </summary>
        private void Load_Form(object sender, EventArgs e)
        {
            this.cmbPage.SelectedIndexChanged += this.cmbPage_SelectedIndexChanged;
            this.webPrinter.PreviewKeyDown += this.webPrinter_PreviewKeyDown;

            this.ExecString();
        }

        /// <summary>
        /// Shortcuts while the browser has focus: Escape closes the form, Ctrl+P opens the print
        /// dialog, Ctrl+Q the preview, and Ctrl+T exports through the same empty-page check as the
        /// export button.
        /// </summary>
        private void webPrinter_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.Control && e.KeyCode == Keys.P)
                this.webPrinter.ShowPrintDialog();
            else if (e.Control && e.KeyCode == Keys.Q)
                this.webPrinter.ShowPrintPreviewDialog();
            else if (e.Control && e.KeyCode == Keys.T)
                this.btnExport_Click(sender, e);
        }

        /// <summary>
        /// Rebuilds the whole page: fixed labels first, then one query for the record, then values
        /// read from that row, then HTML built and assigned. It uses the shared main connection and
        /// closes it before returning on the normal path.
        /// </summary>
        private void ExecString()
        {
            // True for every index except 1 (A5). For example, A4 gives index 0, so true, and
            // Thermal gives -1, also true. Only BuildDetailedTicket receives it.
            bool IsPage = (this.cmbPage.SelectedIndex == 1) ? false : true;
            this.lstLine = new List<string>();
            this.lstText = new List<string>();

            // Labels in order: two title-prefixed placeholders, the description caption (with a
            // suffix on thermal), two kind-specific labels, the amount-in-words label, the date
            // label (blank on thermal) and the notes label. That makes eight, matched by the eight
            // values added further down.
            this.lstLine.Add("[CustomerName] " + this._Title);
            this.lstLine.Add("[Code] " + this._Title);
            if (this._PrintMode == PrintTypes.Thermal)
                this.lstLine.Add(_Description + " :نام");
            else
                this.lstLine.Add(_Description);

            if (_Type == FinanceTypes.Transfer)
            {
                lstLine.Add("مبلغ انتقال");
                lstLine.Add("مانده انتقال دهنده");
            }
            else if (_Type == FinanceTypes.Dealing)
            {
                lstLine.Add("فروخته شده");
                lstLine.Add("خریداری شده");
            }
            else
            {
                lstLine.Add(this._Code);
                lstLine.Add("مبلغ به عدد");
            }

            // The Coin label leaves out CurrencyLabel.Currency because the Coin value appends
            // CoinID to the amount instead.
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Coin)
                lstLine.Add("مبلغ به حروف:");
            else
                lstLine.Add("مبلغ به حروف " + CurrencyLabel.Currency + ":");

            lstLine.Add((this._PrintMode == PrintTypes.Thermal) ? "" : "تاریخ:");
            lstLine.Add("توضیحات:");

            // Opens the shared MainConnection that the command below runs on. It is closed again
            // after the reader is closed.
            Utils.OpenConnection();
            string strText = "";

            // For the listed products the select list gets a leading InstallType column before the
            // star. For example, Club with Pay yields "SELECT InstallType,* FROM ...", and Coin
            // with Pay yields "SELECT *, CoinID FROM ...".
            string strInstallType = "";
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.GameClub
                || ClubConfiguration.SelectedSoftware == Constants.Softwares.Charge || ClubConfiguration.SelectedSoftware == Constants.Softwares.Queue
                || ClubConfiguration.SelectedSoftware == Constants.Softwares.Apartment || ClubConfiguration.SelectedSoftware == Constants.Softwares.Building
                || ClubConfiguration.SelectedSoftware == Constants.Softwares.Academy)
            {
                strInstallType = "InstallType,";
            }
            // Dealing always appends InstallType after the star. With a listed product it
            // therefore appears twice, as in "SELECT InstallType,*, InstallType FROM ...".
            string strInstallType2 = "InstallType";
            string strCoin = "";
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Coin)
                strCoin = ", CoinID";

            switch (this._Type)
            {
                case FinanceTypes.Pay:
                    // Pay and Received read the same joined tables and differ only in the filter
                    // Finance_Pay_Received.Type = 1 or 2.
                    strText = "SELECT " + strInstallType + "*" + strCoin + " FROM (((Finance_Pay_Received LEFT JOIN Finance_Banks ON Finance_Banks.ID = Finance_Pay_Received.BankID) LEFT JOIN Finance_BankGroup ON Finance_BankGroup.ID = Finance_Pay_Received.GroupID) LEFT JOIN Finance_Codes ON Finance_Codes.ID = Finance_Pay_Received.Type) LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Pay_Received.UserCode WHERE Finance_Pay_Received.Type = 1 AND Finance_Pay_Received.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Received:
                    strText = "SELECT " + strInstallType + "*" + strCoin + " FROM (((Finance_Pay_Received LEFT JOIN Finance_Banks ON Finance_Banks.ID = Finance_Pay_Received.BankID) LEFT JOIN Finance_BankGroup ON Finance_BankGroup.ID = Finance_Pay_Received.GroupID) LEFT JOIN Finance_Codes ON Finance_Codes.ID = Finance_Pay_Received.Type) LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Pay_Received.UserCode WHERE Finance_Pay_Received.Type = 2 AND Finance_Pay_Received.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Cost:
                    strText = "SELECT * FROM (Finance_Cost LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Cost.UserCode) LEFT JOIN Expenses_Items ON Expenses_Items.ID = Finance_Cost.ExpenseID WHERE Finance_Cost.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Income:
                    strText = "SELECT * FROM (Finance_Income LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Income.UserCode) LEFT JOIN Income_Items ON Income_Items.ID = Finance_Income.IncomeID WHERE Finance_Income.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Transfer:
                    strText = "SELECT * FROM Finance_Transfer WHERE Finance_Transfer.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Dealing:
                    // Finance_Customers is joined twice under aliases, FC1 for the seller and FC2
                    // for the buyer.
                    strText = "SELECT " + strInstallType + "*, " + strInstallType2 + " FROM (((Finance_Dealing LEFT JOIN Finance_Customers AS FC1 ON FC1.ID =Finance_Dealing.SellerID) LEFT JOIN Finance_Customers AS FC2 ON FC2.ID = Finance_Dealing.BuyerID) LEFT JOIN Finance_Coin ON Finance_Coin.ID = Finance_Dealing.CoinID) LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Dealing.UserCode WHERE Finance_Dealing.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.BuyCheck:
                    strText = "SELECT " + strInstallType + "* FROM ((Finance_Checks LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Checks.UserCode) LEFT JOIN Finance_Customers ON Finance_Customers.ID = Finance_Checks.BuyCustomerID) LEFT JOIN Finance_Coin ON Finance_Coin.ID = Finance_Checks.CoinID WHERE Finance_Checks.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.SellCheck:
                    strText = "SELECT " + strInstallType + "* FROM ((Finance_Checks LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Checks.UserCode) LEFT JOIN Finance_Banks ON Finance_Banks.ID = Finance_Checks.BankID) LEFT JOIN Finance_Coin ON Finance_Coin.ID = Finance_Checks.CoinID WHERE Finance_Checks.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.PayLoan:
                    strText = "SELECT * FROM ((Finance_Loan_Pay LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Loan_Pay.UserCode) LEFT JOIN Finance_Banks ON Finance_Banks.ID = Finance_Loan_Pay.BankID) WHERE Finance_Loan_Pay.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.ReceivedLoan:
                    strText = "SELECT * FROM ((Finance_Loan_Received LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Loan_Received.UserCode) LEFT JOIN Finance_Banks ON Finance_Banks.ID = Finance_Loan_Received.BankID) WHERE Finance_Loan_Received.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Harvest:
                    strText = "SELECT " + strInstallType + "* FROM (Finance_Harvest LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Harvest.UserCode) LEFT JOIN Finance_Banks ON Finance_Banks.ID = Finance_Harvest.BankID WHERE Finance_Harvest.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Fund:
                    strText = "SELECT " + strInstallType + "* FROM (Finance_Fund LEFT JOIN [Security_Users] ON [Security_Users].Code = Finance_Fund.UserCode) LEFT JOIN Finance_Banks ON Finance_Banks.ID = Finance_Fund.BankID WHERE Finance_Fund.ID = " + _Id.ToString();
                    break;
                case FinanceTypes.Wage:
                    strText = "SELECT " + strInstallType + "*" + strCoin + " FROM ((Hrm_Wage LEFT JOIN [Security_Users] ON [Security_Users].Code = Hrm_Wage.UserCode) LEFT JOIN Finance_Banks ON Finance_Banks.ID = Hrm_Wage.BankID) LEFT JOIN Hrm_Personel ON Hrm_Personel.Code = Hrm_Wage.PersonelCode WHERE Hrm_Wage.ID = " + _Id.ToString();
                    break;
            }
            OleDbCommand cmd = new OleDbCommand(strText, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            // Read's result is not checked. _Id must match a row, because the column reads below
            // need a current row.
            dr.Read();

            // Builds the address line from four columns, passing A5 on as A4. Cost and Income use
            // the Desktop column as-is. The loan kinds read PayDate and BankAccountNumber in place
            // of CheckDate and Desktop. Transfer and Dealing leave it empty.
            string strPayType = "";
            switch (this._Type)
            {
                case FinanceTypes.Pay:
                case FinanceTypes.Received:
                case FinanceTypes.BuyCheck:
                case FinanceTypes.SellCheck:
                case FinanceTypes.Fund:
                case FinanceTypes.Harvest:
                case FinanceTypes.Wage:
                    strPayType = ReceiptBuilder.BuildAddressLine(dr["CheckDate"].ToString(), dr["BankBranch"].ToString(),
                        dr["Desktop"].ToString(), dr["BankAccount"].ToString(), (this._PrintMode == PrintTypes.Thermal) ? PrintTypes.Thermal : PrintTypes.A4);
                    break;
                case FinanceTypes.Cost:
                    strPayType = dr["Desktop"].ToString();
                    break;
                case FinanceTypes.Income:
                    strPayType = dr["Desktop"].ToString();
                    break;
                case FinanceTypes.PayLoan:
                case FinanceTypes.ReceivedLoan:
                    strPayType = ReceiptBuilder.BuildAddressLine(dr["PayDate"].ToString(), dr["BankBranch"].ToString(),
                        dr["BankAccountNumber"].ToString(), dr["BankAccount"].ToString(), (this._PrintMode == PrintTypes.Thermal) ? PrintTypes.Thermal : PrintTypes.A4);
                    break;
                case FinanceTypes.Transfer:
                    break;
                case FinanceTypes.Dealing:
                    break;
            }

            // Source codes 1, 2 and 3 map to fixed labels for the kinds read here; any other code
            // leaves the label empty. The unboxing cast to int needs the column to hold an Int32.
            string strSourceType = "";
            if (this._Type != FinanceTypes.Transfer &&
                this._Type != FinanceTypes.Dealing &&
                this._Type != FinanceTypes.SellCheck && this._Type != FinanceTypes.BuyCheck)
            {
                if ((int)dr["Source"] == 1)
                    strSourceType = "حواله پرداخت";

                else if ((int)dr["Source"] == 2)
                    strSourceType = "حواله دریافت";

                else if ((int)dr["Source"] == 3)
                    strSourceType = "چک تسهیلات";
            }

            // Both check kinds get the same fixed source label, whatever their direction.
            if (this._Type == FinanceTypes.SellCheck || this._Type == FinanceTypes.BuyCheck)
            {
                strSourceType = "چک دریافتی";
            }

            // Amount is parsed through its string, so any numeric column type works here. The
            // (double) casts below instead need the column to hold a Double.
            string amount = DateFormatter.ToNumberString(double.Parse(dr["Amount"].ToString()));

            // Values follow the label order: description (blank when chbLanguage is off), Persian
            // date, address line, then the kind-specific pair.
            this.lstText.Add((this.chbLanguage.Checked) ? dr["Description"].ToString() : "");
            this.lstText.Add(DateFormatter.ToPersianDate(DateTime.Parse(dr["Date"].ToString())));
            this.lstText.Add(strPayType);
            // Transfer and Dealing always add their two values, and Harvest, Fund and Wage always
            // add source and reference. Other kinds add them only when chbDescription is checked;
            // otherwise two blanks keep the count at eight.
            if (this._Type == FinanceTypes.Transfer)
            {
                lstText.Add(dr["Credit"].ToString());
                lstText.Add(dr["Withdrawal"].ToString());
            }
            else if (_Type == FinanceTypes.Dealing)
            {
                lstText.Add(dr["SellerName"].ToString());
                lstText.Add(dr["BuyerName"].ToString());
            }
            else if (this._Type == FinanceTypes.Harvest || this._Type == FinanceTypes.Fund || this._Type == FinanceTypes.Wage)
            {
                lstText.Add(strSourceType);
                lstText.Add(dr["refrence"].ToString());
            }
            else if (chbDescription.Checked)
            {
                lstText.Add(strSourceType);
                // The Charge and Club groups and GameClub read the refrence column; every other
                // product reads PayDescription.
                if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Charge || ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.GameClub)
                    lstText.Add(dr["refrence"].ToString());
                else
                    lstText.Add(dr["PayDescription"].ToString());
            }
            else
            {
                lstText.Add("");
                lstText.Add("");
            }

            // For Coin, the amount in words gets CoinID appended and the formatted number stays
            // bare. Otherwise the words stay bare and the number gets the currency label. A DBNull
            // CoinID prints as an empty string.
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Coin)
            {
                lstText.Add(Utils.ToNumberString((double)dr["Amount"], true) + " " +
                    dr["CoinID"]?.ToString());
                lstText.Add(amount);
            }
            else
            {
                lstText.Add(Utils.ToNumberString((double)dr["Amount"], true));
                lstText.Add(amount + " " + CurrencyLabel.Currency);
            }

            // Eighth value; chbUser blanks it when unchecked.
            lstText.Add((this.chbUser.Checked) ? dr["PayDate"].ToString() : "");

            // The check kinds add three more label/value pairs, eleven each: the bank name under
            // the title, the DoBill date under the customer name when chbDateTime is on, and the
            // user name when chbCard is on.
            if (this._Type == FinanceTypes.SellCheck || this._Type == FinanceTypes.BuyCheck)
            {
                this.lstLine.Add(":" + this._Title);
                this.lstText.Add(dr["BankName"].ToString());
                this.lstLine.Add(this._CustomerName);
                this.lstText.Add((this.chbDateTime.Checked) ? DateFormatter.ToPersianDate(DateTime.Parse(dr["DoBill"].ToString())) : "");
                this.lstLine.Add("[UserName]");
                this.lstText.Add((this.chbCard.Checked) ? dr["UserName"].ToString() : "");
            }

            // The reader is closed before the connection it runs on.
            dr.Close();

            // Both lists stay null and are passed that way to either builder.
            List<string> lstName = null;
            List<string[]> lstValues = null;

            DatabaseHelper.MainConnection.Close();

            // Thermal uses BuildDatedTicket without the page flag; every other mode uses
            // BuildDetailedTicket with IsPage. The title gets a leading space in both.
            string strHtml = (this._PrintMode == PrintTypes.Thermal) ? TicketPrinter.BuildDatedTicket(" " + _Title, lstLine, lstText, lstName, lstValues) : TicketPrinter.BuildDetailedTicket(" " + _Title, IsPage, lstLine, lstText, lstName, lstValues);

            // Only for the Exchange group, placeholders are swapped both in the form's own texts
            // through Utils.TextReplace and in the HTML, and the two do not always get the same
            // wording. For example, Pay's [DocumentPay] gets one caption on the form and a
            // different one in the page. string.Replace changes every occurrence.
            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Exchange)
            {
                Utils.TextReplace(this, "[Title]", "حواله هزینه");
                strHtml = strHtml.Replace("[LanguageName]", "نام");
                if (this._Type == FinanceTypes.Pay)
                {
                    Utils.TextReplace(this, "[Description]", "شرح واریز");
                    Utils.TextReplace(this, "[DocumentPay]", "حواله پرداخت");
                    strHtml = strHtml.Replace("[Description]", "شرح واریز");
                    strHtml = strHtml.Replace("[DocumentPay]", "وجه نقد");
                }
                else if (this._Type == FinanceTypes.Received)
                {
                    Utils.TextReplace(this, "[Description]", "شرح دریافت");
                    Utils.TextReplace(this, "[DocumentReceived]", "حواله دریافت");
                    strHtml = strHtml.Replace("[Description]", "شرح برداشت");
                    strHtml = strHtml.Replace("[DocumentReceived]", "فروش وجه نقد");
                }
            }

            // Assigning DocumentText replaces the whole page, so the browser shows only the latest
            // toggle and page-size state.
            this.webPrinter.DocumentText = strHtml;
        }

        /// <summary>
        /// Wired to the Print button; it opens the print dialog, the same one as Ctrl+P.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.webPrinter.ShowPrintDialog();
        }

        /// <summary>
        /// Wired to the Preview button; it opens the print preview dialog, the same one as Ctrl+Q.
        /// </summary>
        private void Preview_Click(object sender, EventArgs e)
        {
            this.webPrinter.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Wired to the printer settings button; it opens the page setup dialog.
        /// </summary>
        private void btnPretting_Setup(object sender, EventArgs e)
        {
            this.webPrinter.ShowPageSetupDialog();
        }

        /// <summary>
        /// A page-size change rebuilds with the new IsPage value. The combo is hidden for thermal,
        /// so this never fires there.
        /// </summary>
        private void cmbPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ExecString();
        }

        /// <summary>
        /// Refuses to export while the browser holds no text, showing a warning instead; otherwise
        /// it hands the browser to Utils.ExportPdf. Ctrl+T reaches the same check.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.webPrinter.DocumentText == "")
            {
                MessageBoxFa.Show("تنظیمات خود را اصلاح کرده و سپس دوباره اقدام کنید", "هشدار!", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            Utils.ExportPdf(this.webPrinter);
        }

        /// <summary>
        /// Shared CheckedChanged handler of all five toggles. Each click rebuilds the whole page,
        /// including a new database query.
        /// </summary>
        private void Load_ToolstripLanguage(object sender, EventArgs e)
        {
            this.ExecString();
        }

        #endregion
    }
}
