/// <summary>
/// The texts Receive reads: its SQL, table and column names, error texts, captions and SMS tags.
/// Receipts are kept as Pay keeps payments: table Receives, key ReceiveID, Person, Bank,
/// Registrar and InsertTime. The description column is Description, since Jet rejects the
/// unbracketed reserved word Desc in the INSERT and UPDATE statements DatabaseHelper builds.
/// Lists and Get read a view of a receipt joined to its person, group and bank, whose column names
/// are the Db_Col_* below, so the same names serve the reader, the filters and the sort keys.
/// </summary>
internal partial class Resources
{
    private const string ReceiveView =
        "SELECT R.ReceiveID, R.Person, R.[Date], R.Price, R.Type, R.Bank, R.Description, R.Deleted, R.InsertTime, R.EditTime, R.Registrar, " +
        "P.GroupID AS PersonGroup, G.Name AS PersonGroupName, P.FirstName & ' ' & P.LastName AS Name, P.FirstName, P.LastName, P.Code, P.NationalCode, P.Sex, " +
        "P.Father, P.ShSh, P.Tel, P.Mobile, P.Fax, P.Email, P.PostalCode, P.Address, P.[Desc] AS PersonDesc, B.BankName " +
        "FROM ((Receives AS R LEFT JOIN Person AS P ON R.Person = P.ID) " +
        "LEFT JOIN PersonGroup AS G ON P.GroupID = G.ID) " +
        "LEFT JOIN Banks AS B ON R.Bank = B.BankID";

    // Statements. Receive puts Db_Receive at the head of its SELECTs (GetList, Get) and of its
    // soft-delete UPDATE (Delete): no Jet text can begin both, so it is empty and each statement
    // is whole in the member that follows it.
    internal const string Db_Receive = "";
    internal const string Db_Receive_GetList = "SELECT * FROM (" + ReceiveView + ") AS V WHERE {date}";
    internal const string Db_Receive_GetList_PersonID = " AND Person = {0}";
    internal const string Db_Receive_GetList_BankID = " AND Bank = {0}";
    internal const string Db_Receive_GetList_PersonGroupID = " AND PersonGroup = {0}";
    internal const string Db_WhereDeleted = " AND Deleted = False";
    internal const string Db_Receive_GetListFinal = "Date DESC, ReceiveID";
    internal const string Db_Receive_Get = "SELECT * FROM (" + ReceiveView + ") AS V WHERE ReceiveID = ";
    internal const string Db_Receive_Delete = "UPDATE Receives SET Deleted = True WHERE ReceiveID = ";
    internal const string Db_MaxID = "SELECT MAX(ReceiveID) FROM Receives";
    internal const string Db_Receive_MaxID = "SELECT MAX(ReceiveID) FROM Receives";
    internal const string Db_WhereIDNotEqual = "ReceiveID";

    // The receipt SMS: {0} is the sex-title expression, {1} the receipt ID. Its columns are read
    // by the tags SexTitle, Name, Code, Date and Price, and the number by Mobile.
    internal const string Sql_Receive_BalanceGreaterThan =
        "SELECT {0} AS SexTitle, P.FirstName & ' ' & P.LastName AS Name, P.Code, R.[Date], R.Price, P.Mobile " +
        "FROM Receives AS R INNER JOIN Person AS P ON R.Person = P.ID WHERE R.ReceiveID = {1}";

    // Tables.
    internal const string Db_TblReceive = "Receives";
    internal const string Db_Table_Service = "Service";
    internal const string Db_Table_PersonClassDetails = "PersonClassDetails";
    internal const string Db_Table_S_Factor = "SubscribeFactors";

    // Columns of Receives, of the view, and the receipt link in the tables that refer to one.
    internal const string Db_Col_R_ID = "ReceiveID";
    internal const string Db_Col_FID_Person = "Person";
    internal const string Db_Col_Date = "Date";
    internal const string Db_Col_R_Price = "Price";
    internal const string Db_Col_R_Type = "Type";
    internal const string Db_Col_FID_Bank = "Bank";
    internal const string Db_Col_R_Desc = "Description";
    internal const string Db_Col_Deleted = "Deleted";
    internal const string Db_Col_RegTime = "InsertTime";
    internal const string Db_Col_EditTime = "EditTime";
    internal const string Db_Col_FID_User = "Registrar";
    internal const string Db_Col_Table_ID = "PersonGroup";
    internal const string Db_Col_PersonGroupName = "PersonGroupName";
    internal const string Db_Col_Name = "Name";
    internal const string Db_Col_FirstName = "FirstName";
    internal const string Db_Col_LastName = "LastName";
    internal const string Db_Col_FullName = "LastName, FirstName";
    internal const string Db_Col_Code = "Code";
    internal const string Db_Col_NationalCode = "NationalCode";
    internal const string Db_Col_Sex = "Sex";
    internal const string Db_Col_ParentName = "Father";
    internal const string Db_Col_ShSh = "ShSh";
    internal const string Db_Col_R_PhoneBook_Tel = "Tel";
    internal const string Db_Col_R_PhoneBook_Mobile = "Mobile";
    internal const string Db_Col_R_PhoneBook_Fax = "Fax";
    internal const string Db_Col_R_PhoneBook_Email = "Email";
    internal const string Db_Col_PostalCode = "PostalCode";
    internal const string Db_Col_Address = "Address";
    internal const string Db_Col_Desc = "PersonDesc";
    internal const string Db_Col_BankName = "BankName";
    internal const string Db_Col_FID_Receive = "ReceiveID";
    // Sort keys of the per-person and per-bank sums, which total Price per group.
    internal const string Db_Col_Count = "Sum(Price)";
    internal const string Db_Col_Total = "Sum(Price)";

    // Texts a failed Excel row gets.
    internal const string Db_Err_NotFound = "کد عضو یافت نشد";
    internal const string Db_Err_BankNotFound = "بانک یافت نشد";
    internal const string Db_ErrorReceiveMethod = "روش دریافت مشخص نیست";
    internal const string Db_Err_UnknownCause = "خطای نامشخص";

    // Receive methods, as written in the Excel sheet.
    internal const string E_ByRef = "حواله";
    internal const string E_Cash = "نقدی";

    // Captions.
    internal const string E_ID = "شماره دریافت";
    internal const string E_DateDetails = "تاریخ";
    internal const string E_Price = "مبلغ";
    internal const string E_Amount = "مبلغ";
    internal const string E_ReceiveMethod = "روش دریافت";
    internal const string E_Bank = "بانک";
    internal const string E_BankName = "نام بانک";
    internal const string E_Desc = "توضیحات";
    internal const string E_RegTime = "زمان ثبت";
    internal const string E_Person = "کد شخص";
    internal const string E_Person_Excel = "کد عضو";
    internal const string E_PersonGroup = "گروه";
    internal const string E_PersonName = "نام و نام خانوادگی";
    internal const string E_FirstName = "نام";
    internal const string E_LastName = "نام خانوادگی";
    internal const string E_Father = "نام پدر";
    internal const string E_Sex = "جنسیت";
    internal const string E_ShShNo = "شماره شناسنامه";
    internal const string E_Mobile = "موبایل";
    internal const string E_Tel = "تلفن";
    internal const string E_Fax = "فکس";
    internal const string E_Email = "ایمیل";
    internal const string E_PostalCode = "کد پستی";
    internal const string E_Address = "آدرس";
    internal const string E_PersonDesc = "توضیحات عضو";
    internal const string E_Query = "استعلام";

    // The Excel sheet's example and note rows, and the fields' hints.
    internal const string E_ImportExcel = "ورود از اکسل";
    internal const string E_ExcelTitleExample = "1403/01/15";
    internal const string E_AmountExample = "500000";
    internal const string E_ForExample = "برای نمونه";
    internal const string E_IsMandatory = "الزامی";
    internal const string E_IsMandatoryNumber = "الزامی، عدد";
    internal const string E_MandatoryIf = "الزامی در صورت ";
    internal const string E_Or = " یا ";
    internal const string E_ExcelDateText = "تاریخ شمسی، مانند 1403/01/15";
    internal const string E_Integer = "عدد صحیح";
    internal const string E_ReceiveMethodEx = E_Cash + E_Or + E_ByRef;
    internal const string E_OptionalExample = "اختیاری";

    // SMS: the tags CreateSMS replaces in a section's text, as Pay's, and the column the section
    // SMS reads the sex title from.
    internal const string E_SMS_ReceiveAmount = "<ValueNumber>";
    internal const string E_SMS_Date = "<Date>";
    internal const string E_SMS_PersonSex = "<Sex>";
    internal const string E_SMS_PersonName = "<Name>";
    internal const string E_SMS_PersonFamily = "<LastName>";
    internal const string E_SMS_SexTitle = "SexTitle";
}
