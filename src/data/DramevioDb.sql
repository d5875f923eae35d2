-- MiviZo database (the Jet file DramevioDb.mdb, kept as SQLite for the System.Data.OleDb stand-in).
-- Types read back as Jet's: INT = Long, DOUBLE = Double, TEXT = Text/Memo, DATETIME = Date/Time, BIT = Yes/No.
-- Columns that the code reads but never writes (RegTime, Deleted, Status, ...) carry the default Jet would
-- have given them, so the readers' direct casts find a value.
-- One table per concept: where the code names a table or column several ways, the fullest name is used here
-- and the other callers are to be pointed at it.

-- ---------------------------------------------------------------------------------------------
-- Settings and version (App/Database/DatabaseHelper.cs, ValdaLor/Code/Utils.cs, SystemHash.cs)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE Finance (
    DBVersion TEXT,
    ExeVersion TEXT,
    FreeDemo BIT DEFAULT 0,
    DumpDate DATETIME,
    LastBackup DATETIME,
    LastBackupWeb DATETIME
);

CREATE TABLE Connect (
    Address TEXT,
    ServerMode BIT DEFAULT 0
);

CREATE TABLE Setting (
    Serial TEXT,
    ACode TEXT,
    LastCheck DATETIME,
    Acted BIT DEFAULT 0,
    Lcheck TEXT
);

CREATE TABLE Items (
    ItemID INT,
    ItemName TEXT,
    ItemValues TEXT,
    ItemPrice DOUBLE,
    ItemCount INT,
    ItemPriceKharid DOUBLE,
    ItemCountMin INT
);

CREATE TABLE ItemsInformation (
    ItemID INT,
    ItemName TEXT,
    ItemPrice DOUBLE,
    ItemCount INT,
    ItemPriceKharid DOUBLE,
    ElaviyatForoosh DOUBLE,
    ItemCountMin INT
);

-- ---------------------------------------------------------------------------------------------
-- Users (ValdaLor/Classes/User.cs, CustomShow.cs, CustomSort.cs)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE users (
    id INT PRIMARY KEY,
    Name TEXT,
    Password TEXT,
    FirstName TEXT,
    LastName TEXT,
    [Default] INT DEFAULT 0,
    SaveName BIT DEFAULT 0,
    SavePass BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime'))
);

CREATE TABLE users_access (
    ID INT PRIMARY KEY,
    userid INT,
    PageName TEXT
);

CREATE TABLE CustomShow (
    ID INT PRIMARY KEY,
    FormName TEXT,
    ColumnName TEXT,
    ColumnNameFa TEXT,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE CustomSort (
    ID INT PRIMARY KEY,
    FormName TEXT,
    Level1Name TEXT,
    Level1Asc BIT DEFAULT 0,
    Level2Name TEXT,
    Level2Asc BIT DEFAULT 0,
    UseCustomShow BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

-- User.GetHasError counts [userid] in log, shares and schedule; DatabaseHelper.CreateBackupFiles logs
-- through the (missing) Log class with Name, Type and Desc.
CREATE TABLE Log (
    ID INT,
    Name TEXT,
    Type INT,
    [Desc] TEXT,
    UserID INT,
    RegTime DATETIME DEFAULT (datetime('now','localtime'))
);

-- Invoice-number patterns and SMS sections saved over the built-in ones (Pattern.ReadDB, SMS.ReadDB)
CREATE TABLE Pattern (
    ID INT PRIMARY KEY,
    PatternCode TEXT,
    ResetCode TEXT,
    Start INT
);

CREATE TABLE SMSSection (
    ID INT PRIMARY KEY,
    Text TEXT,
    AutoSend BIT DEFAULT 0
);

CREATE TABLE shares (
    UserID INT
);

-- Schedule: User.GetHasError ([userid]) and Class.SendGroupSMS (the school a person goes to).
CREATE TABLE Schedule (
    ID INT PRIMARY KEY,
    Name TEXT,
    CodeP TEXT,
    Grade INT,
    UserID INT
);

CREATE TABLE Grade (
    ID INT PRIMARY KEY,
    Name TEXT
);

-- ---------------------------------------------------------------------------------------------
-- Persons (MiviZo/Person*.cs; also named Persons2, People, Persons, peoples, Members, Customers)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE Person (
    ID INT PRIMARY KEY,
    GroupID INT,
    Sex TEXT,
    FirstName TEXT,
    LastName TEXT,
    Father TEXT,
    Mobile TEXT,
    Tel TEXT,
    Fax TEXT,
    Email TEXT,
    PostalCode TEXT,
    Address TEXT,
    NationalCode TEXT,
    ShSh TEXT,
    Marital TEXT,
    Birthday DATETIME,
    Type TEXT,
    FileNo TEXT,
    PreDebt DOUBLE DEFAULT 0,
    Insurance TEXT,
    Blood TEXT,
    [Desc] TEXT,
    Code TEXT,
    RFID TEXT,
    ClubRegDate DATETIME,
    Validate DATETIME,
    BarcodeNo TEXT,
    Child TEXT,
    SchoolID INT,
    BalanceTotal DOUBLE DEFAULT 0,
    BalanceExpense DOUBLE DEFAULT 0,
    BalanceSessions DOUBLE DEFAULT 0,
    BalanceTime DOUBLE DEFAULT 0,
    Status BIT DEFAULT 1,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT,
    UpdateUser INT
);

CREATE TABLE PersonGroup (
    ID INT PRIMARY KEY,
    Name TEXT
);

CREATE TABLE FundDetail (
    PersonID INT,
    Price DOUBLE,
    Type TEXT,
    State TEXT,
    CreateDate DATETIME
);

CREATE TABLE Attendance (
    PersonID INT
);

CREATE TABLE WorkTimes (
    ID INT
);

-- ---------------------------------------------------------------------------------------------
-- Classes and enrolments (Class.cs, Sport.cs, PersonClass.cs, PersonPresence.cs, Certificate.cs,
-- Forming.cs, FormingDetail.cs)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE Sports (
    ID INT PRIMARY KEY,
    Name TEXT,
    Status BIT DEFAULT 1,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE Class (
    ID INT PRIMARY KEY,
    Name TEXT,
    SportID INT,
    CoachID INT,
    Salon TEXT,
    Schedule TEXT,
    FixedFee DOUBLE DEFAULT 0,
    CreditType TEXT,
    Sessions DOUBLE DEFAULT 0,
    Sex TEXT,
    StartDate DATETIME,
    FinishDate DATETIME,
    [Desc] TEXT,
    FullTime BIT DEFAULT 0,
    Type INT,
    MaxCapacity INT DEFAULT 0,
    MemberCount INT,
    FormingCount INT,
    Status BIT DEFAULT 1,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    RegUserID INT
);

CREATE TABLE PersonClasses (
    ID INT PRIMARY KEY,
    MemberID INT,
    ClassID INT,
    ValidateType INT,
    Score TEXT,
    DisplayOrder INT DEFAULT 0,
    SumSessions DOUBLE DEFAULT 0,
    SumUsedSessions DOUBLE DEFAULT 0,
    SumRemainSessions DOUBLE DEFAULT 0,
    FirstStartDate DATETIME,
    LastStartDate DATETIME,
    LastFinishDate DATETIME,
    SumPrice DOUBLE DEFAULT 0,
    SumTaxPrice DOUBLE DEFAULT 0,
    SumDiscount DOUBLE DEFAULT 0,
    SumMainPrice DOUBLE DEFAULT 0,
    RegTime2 DATETIME,
    ValidateStart DATETIME,
    ValidateFinish DATETIME,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    EditUserID INT
);

CREATE TABLE Sessions (
    ID INT PRIMARY KEY,
    PersonClassID INT,
    StartTime DATETIME,
    FinishTime DATETIME,
    State INT DEFAULT 0,
    IsPredicted INT DEFAULT 0
);

CREATE TABLE Installments (
    TransactionID INT,
    TransactionTypeID INT
);

CREATE TABLE BankTransfers (
    TransactionID INT,
    TransactionTypeID INT
);

CREATE TABLE MarkCardHistory (
    ClassID INT,
    PersonID INT
);

CREATE TABLE BankOpLog (
    PersonClassID INT
);

CREATE TABLE Invoice (
    ID INT PRIMARY KEY,
    PersonClassID INT
);

CREATE TABLE Discount (
    InvoiceID INT
);

CREATE TABLE WeeklySessions (
    PersonClassID INT
);

CREATE TABLE Mojodi (
    ClassID INT
);

CREATE TABLE Role (
    ClassID INT
);

CREATE TABLE tPersonPresence (
    PersonPresenceID INT PRIMARY KEY,
    PersonClassID INT,
    PresenceType INT,
    TypeID INT,
    PersonID INT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    Creator INT
);

CREATE TABLE Certificate (
    ClassID INT,
    Settings TEXT
);

CREATE TABLE Forming (
    ID INT PRIMARY KEY,
    ClassID INT,
    Date DATETIME,
    [Desc] TEXT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE FormingDetail (
    ID INT PRIMARY KEY,
    FormingID INT,
    PersonID INT,
    IsPresent BIT DEFAULT 0,
    State TEXT,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE Account (
    JournalID INT,
    Deleted BIT DEFAULT 0
);

-- ---------------------------------------------------------------------------------------------
-- Services and reminders (Service.cs, ServiceType.cs, Reminder.cs)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE ServiceType (
    ID INT PRIMARY KEY,
    Name TEXT,
    Price DOUBLE DEFAULT 0,
    [Desc] TEXT,
    Status BIT DEFAULT 1,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE Service (
    ID INT PRIMARY KEY,
    ServiceTypeID INT,
    PersonID INT,
    Date DATETIME,
    Price DOUBLE DEFAULT 0,
    Detail TEXT,
    Validate DATETIME,
    Description TEXT,
    ReceiveID INT,
    ReceiveType INT,
    BankID INT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE Reminder (
    ID INT PRIMARY KEY,
    Name TEXT,
    Date DATETIME,
    Number INT DEFAULT 0,
    PersonID INT,
    Type TEXT,
    RefID INT,
    Point TEXT,
    Status BIT DEFAULT 0,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

-- ---------------------------------------------------------------------------------------------
-- Money (Bank.cs, Cost.cs, CostType.cs, Creditor.cs, Debtor.cs, Income.cs, IncomeType.cs, Pay.cs,
-- Transfer.cs)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE Banks (
    BankID INT PRIMARY KEY,
    BankName TEXT,
    FirstAmount DOUBLE DEFAULT 0,
    BankNo TEXT,
    BankCart TEXT,
    BankShaba TEXT,
    Description TEXT,
    [Default] INT DEFAULT 0,
    Status BIT DEFAULT 1,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    EditUserID INT
);

CREATE TABLE Payments (
    PaymentID INT PRIMARY KEY,
    Person INT,
    Date DATETIME,
    Price DOUBLE DEFAULT 0,
    Type INT,
    Bank INT,
    [Desc] TEXT,
    Deleted BIT DEFAULT 0,
    InsertTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    Registrar INT
);

CREATE TABLE Club_IncomeTypes (
    ID INT PRIMARY KEY,
    Name TEXT,
    Status BIT DEFAULT 1,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    EditUserID INT
);

CREATE TABLE Income (
    ID INT PRIMARY KEY,
    IncomeTypeID INT,
    Date DATETIME,
    Price DOUBLE DEFAULT 0,
    Type INT,
    BankID INT,
    [Desc] TEXT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE CostType (
    ID INT PRIMARY KEY,
    Name TEXT,
    Status BIT DEFAULT 1,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE office_cost (
    office_cost_id INT PRIMARY KEY,
    office_cost_type_id INT,
    date DATETIME,
    price DOUBLE DEFAULT 0,
    type INT,
    bank_id INT,
    [desc] TEXT,
    CustomerID INT,
    deleted BIT DEFAULT 0,
    reg_time DATETIME DEFAULT (datetime('now','localtime')),
    edit_time DATETIME DEFAULT (datetime('now','localtime')),
    user_id INT
);

CREATE TABLE Transfers (
    TransferID INT PRIMARY KEY,
    FromBankID INT,
    ToBankID INT,
    Date DATETIME,
    Price DOUBLE DEFAULT 0,
    [Desc] TEXT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE Creditor (
    ID INT PRIMARY KEY,
    PersonID INT,
    Date DATETIME,
    Price DOUBLE DEFAULT 0,
    Description TEXT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE Debtor (
    ID INT PRIMARY KEY,
    PersonID INT,
    Date DATETIME,
    Price DOUBLE DEFAULT 0,
    [Desc] TEXT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

CREATE TABLE Factors (
    ID INT PRIMARY KEY,
    CustomerID INT,
    BankID INT,
    FactorDate DATETIME,
    PricePayment DOUBLE DEFAULT 0,
    PriceBack DOUBLE DEFAULT 0,
    Confirm INT DEFAULT 0,
    Deleted BIT DEFAULT 0
);

CREATE TABLE SubscribeFactors (
    CustomerID INT,
    ReceiveID INT,
    BankID INT,
    FactorDate DATETIME,
    PricePayment DOUBLE DEFAULT 0,
    Confirm INT DEFAULT 0,
    Deleted BIT DEFAULT 0
);

-- Receipts (Receive.cs through Resources.Receive.cs) and the saved query VIncome that
-- Income.GetList and Get read: an income with its type's, bank's and user's names.
CREATE TABLE Receives (
    ReceiveID INT PRIMARY KEY,
    Person INT,
    Date DATETIME,
    Price DOUBLE DEFAULT 0,
    Type INT,
    Bank INT,
    Description TEXT,
    Deleted BIT DEFAULT 0,
    InsertTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    Registrar INT
);

CREATE VIEW VIncome AS
SELECT I.*, T.Name AS IncomeTypeName, B.BankName AS BankName, U.Name AS UserName
FROM ((Income AS I LEFT JOIN Club_IncomeTypes AS T ON I.IncomeTypeID = T.ID)
LEFT JOIN Banks AS B ON I.BankID = B.BankID) LEFT JOIN users AS U ON I.UserID = U.id;

-- ---------------------------------------------------------------------------------------------
-- Report tables, read only (Brief.cs, Profit.cs, FinanceChart.cs)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE FBronze (ID INT PRIMARY KEY, Name TEXT, FDate DATETIME);
CREATE TABLE BBronze (IDFactor INT, price DOUBLE);
CREATE TABLE TblSilverSales (ID INT PRIMARY KEY, Name TEXT, Date DATETIME);
CREATE TABLE TblSilverBrief (IDFactor INT, price DOUBLE);
CREATE TABLE TblGoldSales (ID INT PRIMARY KEY, Name TEXT, Date DATETIME);
CREATE TABLE TblGoldBrief (IDFactor INT, price DOUBLE);
CREATE TABLE TblSportSales (ID INT PRIMARY KEY, Name TEXT, Date DATETIME);
CREATE TABLE TblSportBrief (IDFactor INT, price DOUBLE);
CREATE TABLE TblAcademySales (ID INT PRIMARY KEY, Name TEXT, Date DATETIME);
CREATE TABLE TblAcademyBrief (IDFactor INT, price DOUBLE);
CREATE TABLE TblSalleManageSales (ID INT PRIMARY KEY, Name TEXT, Date DATETIME);
CREATE TABLE TblSalleManageBrief (IDFactor INT, price DOUBLE);

CREATE TABLE SSP_TB_Bronze_CreditDailyReport (ID INT, TITLE TEXT, AMOUNT DOUBLE, DATE_ DATETIME);
CREATE TABLE SSP_TB_Silver_CreditDailyReport (ID INT, TITLE TEXT, AMOUNT DOUBLE, DATE_ DATETIME);
CREATE TABLE SSP_TB_Gold_CreditDailyReport (ID INT, TITLE TEXT, AMOUNT DOUBLE, DATE_ DATETIME);
CREATE TABLE SSP_TB_PersonCredit_DailyReport (ID INT, TITLE TEXT, AMOUNT DOUBLE, DATE_ DATETIME, FIN_TYPE_ID INT);

CREATE TABLE CROSSTAB_BL_Bank_List (DATE_ DATETIME, AMOUNT1 DOUBLE, LEVEL_TYPE INT, TABLE_KEY TEXT, BANK_ID INT, FIN_TYPE_ID INT, PERSON_ID INT);
CREATE TABLE CROSSTAB_BL_DocType_List (DATE_ DATETIME, AMOUNT1 DOUBLE, LEVEL_TYPE INT, TABLE_KEY TEXT, BANK_ID INT, FIN_TYPE_ID INT, PERSON_ID INT);
CREATE TABLE CROSSTAB_CL_SubItems_List (DATE_ DATETIME, AMOUNT1 DOUBLE, LEVEL_TYPE INT, TABLE_KEY TEXT, BANK_ID INT, FIN_TYPE_ID INT, PERSON_ID INT);
CREATE TABLE CROSSTAB_BL_FactorType_List (DATE_ DATETIME, AMOUNT DOUBLE, LEVEL_TYPE INT, BANK_ID INT, TYPE_FIN INT, TYPE_ID INT);
CREATE TABLE CROSSTAB_CL_Items_List (DATE_ DATETIME, AMOUNT DOUBLE, LEVEL_TYPE INT, BANK_ID INT, TYPE_FIN INT, TYPE_ID INT);

-- ---------------------------------------------------------------------------------------------
-- Rows a first start needs
-- ---------------------------------------------------------------------------------------------

-- DBVersion equals the assembly version (1.0.0.0), so CheckVersionOnStartup passes and
-- CheckAndUpdateVersion writes nothing. ExeVersion is the stamp of the newest upgrade step
-- (AttendanceBatch.ResetDatabase, 14.4.26), so RunMaintenanceSteps2 runs none of its steps.
INSERT INTO Finance (DBVersion, ExeVersion, FreeDemo, DumpDate, LastBackup, LastBackupWeb)
VALUES ('1.0.0.0', '14.4.26', 0, NULL, NULL, NULL);

-- Local database, no server: LoadConnectionSettings reads Address and ServerMode from the first row.
INSERT INTO Connect (Address, ServerMode) VALUES ('', 0);

-- Not activated: no serial, no activation code, no saved machine fingerprints.
INSERT INTO Setting (Serial, ACode, LastCheck, Acted, Lcheck) VALUES ('', '', NULL, 0, '');

-- Rows Utils.CorrectItemValues cannot create itself: without 113 it reads Items rows 1 to 4 and
-- saves the display settings through DisplayInfo.Save, whose SQL is hidden; 243 is only updated,
-- never inserted.
INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (113, '0');
INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (243, '0');
-- The attendance alarm flags Settings.WorkSettings reads: PlayOk, then 4 x 3 error flags.
INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (140, 'True#False#False#False#False#False#False#False#False#False#False#False#False');

-- The administrator (id 1 cannot be deleted and alone may open the admin menus), the default login.
INSERT INTO users (id, Name, Password, FirstName, LastName, [Default], SaveName, SavePass)
VALUES (1, 'admin', 'admin', 'مدیر', 'سیستم', 1, 0, 0);

-- ---------------------------------------------------------------------------------------------
-- Forms library (LocalForm.Validation; MainForm's access rules read the same table)
-- ---------------------------------------------------------------------------------------------

-- A row with AccessMenu false denies user _UserID the part numbered AccessNumber.
CREATE TABLE _User_Access (
    _UserID INT,
    AccessNumber TEXT,
    AccessMenu BIT DEFAULT 0
);

-- ---------------------------------------------------------------------------------------------
-- Card terminals (ValdaLor.Classes.Pos): one row per terminal. Default is a number (Pos reads it
-- as Int32 and filters it with =True); Status is Yes/No.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Pos (
    PosID INT PRIMARY KEY,
    NameP TEXT,
    MethodID INT,
    PSPID INT,
    DeviceID INT,
    ConType INT,
    COM TEXT,
    IP TEXT,
    BankID INT,
    Terminal TEXT,
    [Default] INT,
    Status BIT
);

-- ---------------------------------------------------------------------------------------------
-- The instalments of an enrolment (PersonClassDetail.cs through Resources.Strings.cs;
-- Receive.HasPersonClassDetail reads ReceiveID)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE PersonClassDetails (
    ID INT PRIMARY KEY,
    PersonClassID INT,
    CoachID INT NULL,
    Sessions DOUBLE DEFAULT 0,
    Price DOUBLE DEFAULT 0,
    TaxPrice DOUBLE DEFAULT 0,
    DiscountPrice DOUBLE DEFAULT 0,
    MainPrice DOUBLE DEFAULT 0,
    StartDate DATETIME,
    FinishDate DATETIME NULL,
    Description TEXT,
    ReceiveID INT,
    ReceiveType INT,
    BankID INT,
    Deleted BIT DEFAULT 0,
    RegTime DATETIME DEFAULT (datetime('now','localtime')),
    EditTime DATETIME DEFAULT (datetime('now','localtime')),
    UserID INT
);

-- ---------------------------------------------------------------------------------------------
-- Holidays (MiviZo/Holiday.cs, HolidayListForm; MainForm.DisplayHoliday shows today's)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE Holiday (
    ID INT PRIMARY KEY,
    Name TEXT,
    Date DATETIME
);

-- ---------------------------------------------------------------------------------------------
-- Member, enrolment and attendance screens: the card layouts PersonCardForm reads and
-- saves, one '#'-separated string per language (GetReport's field order); the first layout takes
-- the form's own defaults on an 85 x 54 mm card, rows name, card number, valid until, registration.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Reports (
    PageName TEXT,
    Report TEXT,
    EngReport TEXT
);
INSERT INTO Reports (PageName, Report, EngReport) VALUES ('PersonCard',
    '1#0#85#54#0#0#1#10#0#0#0#1#90#0#0#0#1#filling2; 12pt#FFFF80#0#0#0#Antonio; 12pt; style=Bold#cccccc#20#0#0#1#4#5#6#0',
    '1#0#85#54#0#0#1#10#0#0#0#1#90#0#0#0#1#filling2; 12pt#FFFF80#0#0#0#Antonio; 12pt; style=Bold#cccccc#20#0#0#1#4#5#6#0');

-- ---------------------------------------------------------------------------------------------
-- Restore, reset and vouchers (Backup/RestoreForm.cs, Backup/DatabaseResetForm.Designer.cs,
-- Financial/FinancialPrintForm.cs)
-- ---------------------------------------------------------------------------------------------

-- The licence row a restore keeps (Id 1) and the version its check compares with the program's.
CREATE TABLE Info (Id INT PRIMARY KEY, UserName TEXT, SerialNo TEXT, RenewalDate TEXT, Device TEXT, Version TEXT, LicenseKey TEXT, ActivationKey TEXT);
INSERT INTO Info (Id, UserName, SerialNo, RenewalDate, Device, Version, LicenseKey, ActivationKey) VALUES (1, '', '', '', '', '1.0.0.0', '', '');
-- The user name and password a backup asks for before it is restored (the default login).
CREATE TABLE Const (App_User TEXT, App_Pass TEXT);
INSERT INTO Const (App_User, App_Pass) VALUES ('admin', 'admin');
-- Emptied by the reset's DeleteData.
CREATE TABLE AccessLevel (ID INT PRIMARY KEY, Name TEXT);
CREATE TABLE Country (ID INT PRIMARY KEY, Name TEXT);
CREATE TABLE City (ID INT PRIMARY KEY, Name TEXT);
CREATE TABLE Party (ID INT PRIMARY KEY, Name TEXT);

-- The vouchers' own tables: each row with its Amount, Date, Description, Source (1 pay order,
-- 2 receive order, 3 loan cheque), PayDate and the bank and cheque details the voucher prints.
CREATE TABLE Finance_Pay_Received (ID INT, Type INT, BankID INT, GroupID INT, UserCode INT, InstallType INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, CheckDate TEXT, BankBranch TEXT, Desktop TEXT, BankAccount TEXT, refrence TEXT, PayDescription TEXT);
CREATE TABLE Finance_Banks (ID INT PRIMARY KEY, BankName TEXT);
CREATE TABLE Finance_BankGroup (ID INT PRIMARY KEY, GroupName TEXT);
CREATE TABLE Finance_Codes (ID INT PRIMARY KEY, CodeName TEXT);
CREATE TABLE Security_Users (Code INT PRIMARY KEY, UserName TEXT);
CREATE TABLE Finance_Cost (ID INT PRIMARY KEY, UserCode INT, ExpenseID INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, Desktop TEXT, refrence TEXT);
CREATE TABLE Expenses_Items (ID INT PRIMARY KEY, ExpenseName TEXT);
CREATE TABLE Finance_Income (ID INT PRIMARY KEY, UserCode INT, IncomeID INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, Desktop TEXT, refrence TEXT);
CREATE TABLE Income_Items (ID INT PRIMARY KEY, IncomeName TEXT);
CREATE TABLE Finance_Transfer (ID INT PRIMARY KEY, Amount DOUBLE, Date DATETIME, Description TEXT, PayDate DATETIME, Credit TEXT, Withdrawal TEXT);
CREATE TABLE Finance_Dealing (ID INT PRIMARY KEY, SellerID INT, BuyerID INT, CoinID INT, UserCode INT, InstallType INT, Amount DOUBLE, Date DATETIME, Description TEXT, PayDate DATETIME, SellerName TEXT, BuyerName TEXT);
CREATE TABLE Finance_Customers (ID INT PRIMARY KEY, CustomerName TEXT, BankName TEXT);
CREATE TABLE Finance_Coin (ID INT PRIMARY KEY, CoinName TEXT);
CREATE TABLE Finance_Checks (ID INT PRIMARY KEY, UserCode INT, BuyCustomerID INT, BankID INT, CoinID INT, InstallType INT, Amount DOUBLE, Date DATETIME, Description TEXT, PayDate DATETIME, DoBill DATETIME, CheckDate TEXT, BankBranch TEXT, Desktop TEXT, BankAccount TEXT, refrence TEXT);
CREATE TABLE Finance_Loan_Pay (ID INT PRIMARY KEY, UserCode INT, BankID INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, BankBranch TEXT, BankAccountNumber TEXT, BankAccount TEXT, refrence TEXT);
CREATE TABLE Finance_Loan_Received (ID INT PRIMARY KEY, UserCode INT, BankID INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, BankBranch TEXT, BankAccountNumber TEXT, BankAccount TEXT, refrence TEXT);
CREATE TABLE Finance_Harvest (ID INT PRIMARY KEY, UserCode INT, BankID INT, InstallType INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, CheckDate TEXT, BankBranch TEXT, Desktop TEXT, BankAccount TEXT, refrence TEXT);
CREATE TABLE Finance_Fund (ID INT PRIMARY KEY, UserCode INT, BankID INT, InstallType INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, CheckDate TEXT, BankBranch TEXT, Desktop TEXT, BankAccount TEXT, refrence TEXT);
CREATE TABLE Hrm_Wage (ID INT PRIMARY KEY, UserCode INT, BankID INT, PersonelCode INT, InstallType INT, Amount DOUBLE, Date DATETIME, Description TEXT, Source INT, PayDate DATETIME, CheckDate TEXT, BankBranch TEXT, Desktop TEXT, BankAccount TEXT, refrence TEXT);
CREATE TABLE Hrm_Personel (Code INT PRIMARY KEY, PersonelName TEXT);
