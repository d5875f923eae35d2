/*
 * Builds the column mapping and field list for importing person records from a spreadsheet, then
 * opens a modal import wizard over them. ImportExcel holds six rectangular string tables and picks
 * one by ClubConfiguration.SelectedSoftware. It wraps that table, together with the Validation
 * delegate, in a new ExcelData stored in the static Person_ExcelData. It then appends ExcelField
 * entries, several of them present only for certain software values or software groups, and three
 * of them carry validator delegates. Every table is rebuilt on each call, so the in-place label
 * change made for type "K" never carries over to a later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Config;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo
{
    public partial class Person : IEntity
    {
        /// <summary>
        /// Builds a fresh import setup on every call and ends only after the wizard dialog closes.
        /// Within this method, type is used in two ways: it is copied to exportTitle, and it is
        /// compared with "K". For any other value, the chosen table keeps all of its bracketed
        /// labels. The method returns nothing, and its visible effects are the two static fields it
        /// overwrites: exportTitle and Person_ExcelData.
        /// </summary>
        public static void ImportExcel(string type)
        {
            // exportTitle is static state of Person, not a local. It is written before any table
            // is built and keeps this value after the method returns, until a later call
            // overwrites it.
            exportTitle = type;
            // Table for the Charge, Apartment and Building softwares. Each row covers one person
            // property: column 0 is a bracketed label, column 1 is the property name (the same
            // names later used for ExcelField entries, such as "LName" or "Mobile"), and columns 2
            // to 23 hold alternative source column names, left empty where a source has none.
            // Because this is a rectangular array, the compiler requires every row to have exactly
            // 24 entries. Adding a source therefore means adding a cell to every row. There are 35
            // property rows, followed by one row whose cells are all empty.
            var fixedFields = new[,]
            {
                { "[پم]", "Code", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[شماره حساب]", "AccountNumber", "", "", "CODE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[نام]", "FName", "", "", "CUSTNAME", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Name", "", "", "", "" },
                { "[نام خانوادگی]", "LName", "", "", "CUSTFAMILY", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "LastName", "TrainerName", "LastName", "", "" },
                { "[نام پدر]", "FatherName", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "FatherName", "", "", "", "" },
                { "[کدملی]", "NationalCode", "", "", "", "", "", "", "", "", "", "", "", "PID", "", "", "", "", "PID", "", "", "", "", "" },
                { "[کد پستی]", "PostalCode", "", "", "ZIPCODE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[شماره شناسنامه]", "IdentityNumber", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[تاریخ تولد]", "BirthDate", "", "", "BIRTHDATE", "", "", "", "Today", "", "", "", "", "", "", "", "", "", "", "BIRTHDATE", "", "BIRTHDATE", "", "" },
                { "[شغل]", "JobName", "", "", "", "", "", "", "", "", "", "", "", "Job", "", "", "", "", "", "", "", "", "", "" },
                { "[تلفن ضروری]", "ServicePhone", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[موبایل]", "Mobile", "", "", "CELLPHONE", "", "MOBILE", "", "", "", "", "", "", "CellPhone", "", "", "", "", "", "", "", "", "", "" },
                { "[تلفن منزل]", "HomePhone", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[آدرس]", "Address", "", "", "ADRESS", "", "", "", "", "", "", "", "", "Address", "", "", "", "", "", "Address", "", "", "", "" },
                { "[اندازه پای چپ]", "FeetSizeLeft", "", "", "LEFT_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه پای راست]", "FeetSizeRight", "", "", "RIGHT_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[دسته نشان]", "MarkFK", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Today" },
                { "[کد مربی]", "TrainerCode", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[مربی کان]", "KataTrainer", "", "", "", "CUSTKATA3", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[مربی فیتنس]", "BodybuildingTrainer", "", "", "", "CUSTFVC", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[محل صدور]", "IdentityPlace", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[ایمیل]", "Email", "", "", "EMAIL", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Email", "detailsPersonEMail2", "Email", "", "" },
                { "[عکس]", "Photo", "", "", "", "", "", "", "", "", "PHOTO", "", "", "", "", "", "", "", "", "PHOTO", "TrainerPhoto", "PHOTO", "", "" },
                { "[وضعیت]", "Status", "", "", "STATE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[جنسیت]", "Gender", "", "", "SEX", "", "", "", "", "", "", "SEX", "", "Sex", "", "", "", "", "", "Sex", "detailsPersonSex2", "Sex", "", "" },
                { "[وضعیت تاهل]", "Marriage", "", "", "ATMARRIAG", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[محدودیت تردد]", "Limited", "", "", "CUSTNOLIMIT", "", "", "", "", "", "", "", "", "", "", "", "", "CUSTNOLIMIT", "", "CUSTNOLIMIT", "", "", "", "" },
                { "[درصد تخفیف]", "Discount", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[باشگاه]", "SubsidiaryFK", "", "", "", "", "", "", "", "", "BRANCH", "", "", "", "", "", "", "", "CUSTFVC2", "", "detailsTrainerBranch4", "FromTimeSpan", "", "" },
                { "[کد باشگاه]", "SubsidiaryId", "", "", "CODEBRANCH", "", "", "", "", "", "CODEBRANCH", "", "", "", "", "", "", "", "BRANCHCODE", "", "", "", "", "" },
                { "[موقعیت شغلی]", "Position", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[فروشنده]", "SalesMan", "", "", "SALESMAN", "", "", "", "", "", "SALESMAN", "", "", "", "", "", "", "", "", "", "detailsPersonSeller4", "", "", "" },
                { "[اندازه کمر]", "WaistSize", "", "", "MID_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ران]", "ThighSize", "", "", "UPLEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ساق]", "CalfSize", "", "", "LEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
            };
            // Table for the Academy software, in the same 24-column layout as fixedFields. It
            // differs mainly in column 7, which is filled for most rows with names close to the
            // property names (for example "Pid" for NationalCode, "Rank" for MarkFK). It also
            // fills more of columns 18 to 22. Its trailing row is empty except for a lowercase
            // "today" in column 9. Row 1 must stay the AccountNumber row, because the Academy case
            // rewrites cell [1,0].
            var academyFields = new[,]
            {
                { "[پم]", "Code", "", "", "", "", "", "Person", "", "", "", "", "", "", "", "", "", "", "Person", "", "", "", "", "" },
                { "[شماره حساب]", "AccountNumber", "", "", "CODE", "", "", "AccountNumber2", "", "", "", "", "", "", "", "", "", "", "AccountNumber", "", "AccountNumber2", "accountNumber", "ACCOUNT", "" },
                { "[نام]", "FName", "", "", "CUSTNAME", "", "", "FName", "", "", "", "", "", "", "", "", "", "", "FName", "", "", "fName", "FNAME", "" },
                { "[نام خانوادگی]", "LName", "", "", "CUSTFAMILY", "", "", "LName", "", "", "", "", "", "", "", "", "", "", "LName", "", "FIRSTTrainerFamily", "lName", "LNAME", "" },
                { "[نام پدر]", "FatherName", "", "", "", "", "", "FatherName", "", "", "", "", "", "FatherName", "", "", "", "", "FatherName", "", "", "", "", "" },
                { "[کدملی]", "NationalCode", "", "", "", "", "", "Pid", "", "", "", "", "", "Pid", "", "", "", "", "Pid", "", "", "nationalCode", "PID", "" },
                { "[کد پستی]", "PostalCode", "", "", "ZIPCODE", "", "", "PostalCode", "", "", "", "", "", "", "", "", "", "", "PostalCode", "", "", "postalCode", "ZIPCODE", "" },
                { "[شماره شناسنامه]", "IdentityNumber", "", "", "", "", "", "IdentityNumber", "", "", "", "", "", "", "", "", "", "", "IdentityNumber", "", "", "identityNumber", "", "" },
                { "[تاریخ تولد]", "BirthDate", "", "", "BIRTHDATE", "", "", "BirthDate", "", "", "", "", "", "", "", "", "", "", "BirthDate", "", "BIRTHDATE", "birthDate", "BIRTHDATE", "" },
                { "[شغل]", "JobName", "", "", "", "", "", "JobName", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[تلفن ضروری]", "ServicePhone", "", "", "", "", "", "ServicePhone", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[موبایل]", "Mobile", "", "", "CELLPHONE", "", "MOBILE", "Mobile", "", "", "", "", "", "", "", "", "", "", "Mobile", "", "", "mobile", "CELLPHONE", "" },
                { "[تلفن منزل]", "HomePhone", "", "", "", "", "", "HomePhone", "", "", "", "", "", "", "", "", "", "", "HomePhone", "", "", "homePhone", "PHONE", "" },
                { "[آدرس]", "Address", "", "", "ADRESS", "", "", "Address", "", "", "", "", "", "Adress", "", "", "", "", "Address", "", "FIRSTTrainerAddress", "address", "ADRESS", "" },
                { "[اندازه پای چپ]", "FeetSizeLeft", "", "", "LEFT_SHO", "", "", "KataFootSizeLeft", "", "", "", "", "", "", "", "", "", "", "LeftShoeSize", "", "LEFT_SHO", "", "", "" },
                { "[اندازه پای راست]", "FeetSizeRight", "", "", "RIGHT_SHO", "", "", "KataFootSizeRight", "", "", "", "", "", "", "", "", "", "", "RightShoeSize", "", "RIGHT_SHO", "", "", "" },
                { "[دسته نشان]", "MarkFK", "", "", "", "CUSTKATA2", "", "Rank", "", "", "", "", "", "", "", "", "", "", "WITHKATA", "", "", "", "KATA", "" },
                { "[کد مربی]", "TrainerCode", "", "", "", "CUSTHOD2", "", "TrainerCode", "", "", "", "", "", "", "", "", "", "", "HOD", "", "", "", "TRAINERCODE", "" },
                { "[مربی کان]", "KataTrainer", "", "", "", "CUSTKATA3", "", "KataTrainer", "", "", "", "", "", "KataTrainer", "", "", "", "", "KATATRAINER", "", "", "", "", "" },
                { "[مربی فیتنس]", "BodybuildingTrainer", "", "", "", "CUSTFVC", "", "BodybuildingTrainer", "", "", "", "", "", "BodybuildingTrainer", "", "", "", "", "BodybuildingTrainer", "", "", "", "", "" },
                { "[محل صدور]", "IdentityPlace", "", "", "", "", "", "IdentityPlace", "", "", "", "", "", "", "", "", "", "", "IdentityPlace", "", "", "", "", "" },
                { "[ایمیل]", "Email", "", "", "EMAIL", "", "", "Email", "", "", "", "", "", "Email", "", "", "", "", "Email", "", "EMAIL", "email", "EMAIL", "" },
                { "[عکس]", "Photo", "", "", "", "IMG", "", "Photo", "", "", "PHOTO", "", "", "Picture", "", "", "", "", "Photo", "", "imgTrainer", "imageByte", "PHOTO", "" },
                { "[وضعیت]", "Status", "", "", "STATE", "", "", "Status", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[جنسیت]", "Gender", "", "", "SEX", "", "", "Gender", "", "", "", "SEX", "", "Gender", "", "", "", "", "Gender", "", "isMale", "gender", "", "" },
                { "[وضعیت تاهل]", "Marriage", "", "", "ATMARRIAG", "", "", "Marriage", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[محدودیت تردد]", "Limited", "", "", "CUSTNOLIMIT", "", "", "Limited", "", "", "", "", "", "", "", "", "", "", "", "", "isLimit", "isLimit", "IsLimit", "" },
                { "[درصد تخفیف]", "Discount", "", "", "", "", "", "Discount", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[باشگاه]", "SubsidiaryFK", "", "", "", "", "", "SubsidiaryFK", "", "", "", "", "", "", "", "", "", "", "", "", "SUBSIDIARY", "", "", "" },
                { "[کد باشگاه]", "SubsidiaryId", "", "", "CODEBRANCH", "CUSTBRANCH", "", "SubsidiaryId", "", "", "CODEBRANCH", "", "", "", "", "", "", "", "SubsidiaryCode", "", "CODEBRANCH", "", "BRANCHCODE", "" },
                { "[موقعیت شغلی]", "Position", "", "", "", "", "", "Position", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[فروشنده]", "SalesMan", "", "", "SALESMAN", "", "", "SalesMan", "", "", "SALESMAN", "", "", "", "", "", "", "", "", "", "PersonFacility|SalesMan&SalesMan", "", "", "" },
                { "[اندازه کمر]", "WaistSize", "", "", "MID_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ران]", "ThighSize", "", "", "UPLEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ساق]", "CalfSize", "", "", "LEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "", "", "", "", "", "", "", "", "", "today", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
            };
            // Table shared by the Club and Fitness softwares. It has 24 columns like fixedFields
            // but 37 rows: after CalfSize comes an extra row with a bracketed label, an empty
            // property name and "Today" in its last column, and only then the blank row. The first
            // 35 rows keep the same order as the other tables, so row 1 is still the AccountNumber
            // row that the type "K" branch rewrites.
            var clubFields = new[,]
            {
                { "[پم]", "Code", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[شماره حساب]", "AccountNumber", "", "", "CODE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[نام]", "FName", "", "", "CUSTNAME", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Name", "", "", "", "" },
                { "[نام خانوادگی]", "LName", "", "", "CUSTFAMILY", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "LastName", "TrainerName", "LastName", "", "" },
                { "[نام پدر]", "FatherName", "", "", "FATEHERNAME", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "FatherName", "", "FATEHERNAME", "", "" },
                { "[کدملی]", "NationalCode", "", "", "", "CUSTPID", "", "", "", "", "", "", "", "PID", "", "", "", "", "PID", "", "CUSTPID", "", "", "" },
                { "[کد پستی]", "PostalCode", "", "", "ZIPCODE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[شماره شناسنامه]", "IdentityNumber", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "ShenasNum", "", "", "ShenasNum", "", "" },
                { "[تاریخ تولد]", "BirthDate", "", "", "BIRTHDATE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "BIRTHDATE", "", "BIRTHDATE", "", "" },
                { "[شغل]", "JobName", "", "", "", "CUSTJOB", "", "", "", "", "", "", "", "Job", "", "", "", "", "", "", "", "", "", "" },
                { "[تلفن ضروری]", "ServicePhone", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[موبایل]", "Mobile", "", "", "CELLPHONE", "", "MOBILE", "", "", "", "", "", "", "CellPhone", "", "", "", "", "CellPhone", "", "", "", "", "" },
                { "[تلفن منزل]", "HomePhone", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[آدرس]", "Address", "", "", "ADRESS", "", "", "", "", "", "", "", "", "Address", "", "", "", "", "", "Address", "", "", "", "" },
                { "[اندازه پای چپ]", "FeetSizeLeft", "", "", "LEFT_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه پای راست]", "FeetSizeRight", "", "", "RIGHT_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[دسته نشان]", "MarkFK", "", "", "", "CUSTKATA2", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[کد مربی]", "TrainerCode", "", "", "", "CUSTHEAD", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "CUSTHEAD", "", "" },
                { "[مربی کان]", "KataTrainer", "", "", "", "CUSTKATA3", "", "", "ĘČ", "", "", "", "", "", "", "", "", "", "", "", "", "CUSTKATA3", "", "" },
                { "[مربی فیتنس]", "BodybuildingTrainer", "", "", "", "CUSTFVC", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "CUSTFVC", "", "" },
                { "[محل صدور]", "IdentityPlace", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[ایمیل]", "Email", "", "", "EMAIL", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Email", "", "Email", "", "" },
                { "[عکس]", "Photo", "", "", "", "CUSTPIC", "", "", "", "", "PHOTO", "", "", "Picture", "", "", "", "", "PHOTO", "TrainerPhoto", "CUSTPIC", "", "", "" },
                { "[وضعیت]", "Status", "", "", "STATE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[جنسیت]", "Gender", "", "", "SEX", "", "", "", "", "", "", "SEX", "", "Sex", "", "", "", "", "", "Sex", "", "CUSTISMALE", "", "" },
                { "[وضعیت تاهل]", "Marriage", "", "", "ATMARRIAG", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[محدودیت تردد]", "Limited", "", "", "CUSTNOLIMIT", "", "", "", "", "", "", "", "", "", "", "", "", "CUSTNOLIMIT", "", "CUSTNOLIMIT", "", "", "", "" },
                { "[درصد تخفیف]", "Discount", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[باشگاه]", "SubsidiaryFK", "", "", "", "", "", "", "", "", "BRANCH", "", "", "", "", "", "", "", "CUSTFVC2", "", "CUSTBRNCH", "Brnm", "BRNM", "" },
                { "[کد باشگاه]", "SubsidiaryId", "", "", "CODEBRANCH", "", "", "", "", "", "", "", "", "", "", "", "", "", "BRANCHCODE", "", "BRNCODE", "", "", "" },
                { "[موقعیت شغلی]", "Position", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "POSTJOB", "", "", "" },
                { "[فروشنده]", "SalesMan", "", "", "SALESMAN", "CUSTUSER", "", "", "", "", "SALESMAN", "", "", "", "", "", "", "", "", "", "", "", "Slsmn", "" },
                { "[اندازه کمر]", "WaistSize", "", "", "MID_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ران]", "ThighSize", "", "", "UPLEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ساق]", "CalfSize", "", "", "LEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[تاریخ آخرین فعالیت]", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Today" },
                { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
            };
            // Table for the GameClub software, with only nine columns per row. Column 2 holds
            // names with the CUST prefix that match this table's own rows, such as CUSTFNAME and
            // CUSTCEL. Column 6 reuses many names that sit in column 4 of the 24-column tables,
            // such as ZIPCODE and CELLPHONE. Since the array is rectangular, a new row here must
            // have nine cells, not 24.
            var gameClubFields = new[,]
            {
                { "[پم]", "Code", "", "", "", "", "", "", "" },
                { "[شماره حساب]", "AccountNumber", "", "", "", "", "CUSTCODE", "", "" },
                { "[نام]", "FName", "CUSTFNAME", "", "", "", "CUSTNAME", "", "" },
                { "[نام خانوادگی]", "LName", "CUSTLNAME", "", "", "", "CUSTFAMILY", "", "" },
                { "[نام پدر]", "FatherName", "", "", "", "", "", "", "" },
                { "[کدملی]", "NationalCode", "", "", "", "", "", "", "" },
                { "[کد پستی]", "PostalCode", "CUSTPOSTNO", "", "", "", "ZIPCODE", "", "" },
                { "[شماره شناسنامه]", "IdentityNumber", "CUSTSNNO", "", "", "", "", "", "" },
                { "[تاریخ تولد]", "BirthDate", "CUSTBRTHDATE", "", "", "", "BIRTHDATE", "", "" },
                { "[شغل]", "JobName", "CUSTJOB", "", "", "", "", "", "" },
                { "[تلفن ضروری]", "ServicePhone", "CUSTEMRGPHONE", "", "", "", "", "", "" },
                { "[موبایل]", "Mobile", "CUSTCEL", "", "", "", "CELLPHONE", "", "MOBILE" },
                { "[تلفن منزل]", "HomePhone", "CUSTHPHONE", "", "", "", "", "", "" },
                { "[آدرس]", "Address", "CUSTADRS", "", "", "", "ADRESS", "", "" },
                { "[اندازه پای چپ]", "FeetSizeLeft", "CUSTFTSZL", "", "", "", "LEFT_SHO", "", "" },
                { "[اندازه پای راست]", "FeetSizeRight", "CUSTFTSZR", "", "", "", "RIGHT_SHO", "", "" },
                { "[دسته نشان]", "MarkFK", "", "", "", "CUSTKATA2", "", "", "" },
                { "[کد مربی]", "TrainerCode", "", "", "", "SL_CUST_regisCustHeadcode", "", "", "" },
                { "[مربی کان]", "KataTrainer", "", "", "", "CUSTKATA3", "", "", "" },
                { "[مربی فیتنس]", "BodybuildingTrainer", "", "", "", "CUSTFVC", "", "", "" },
                { "[محل صدور]", "IdentityPlace", "", "", "", "", "", "", "" },
                { "[ایمیل]", "Email", "CUSTEMAIL", "", "", "", "EMAIL", "", "" },
                { "[عکس]", "Photo", "", "", "", "CUSTPIC", "", "", "PHOTO" },
                { "[وضعیت]", "Status", "", "", "", "", "STATE", "", "" },
                { "[جنسیت]", "Gender", "CUSTGENDER", "", "", "", "SEX", "", "SEX" },
                { "[وضعیت تاهل]", "Marriage", "", "", "", "CUSTMRRYST", "ATMARRIAG", "", "" },
                { "[محدودیت تردد]", "Limited", "", "", "", "", "CUSTNOLIMIT", "", "" },
                { "[درصد تخفیف]", "Discount", "", "", "", "", "", "", "" },
                { "[باشگاه]", "SubsidiaryFK", "", "", "", "", "", "", "BRANCH" },
                { "[کد باشگاه]", "SubsidiaryId", "", "", "", "", "CODEBRANCH", "", "CODEBRANCH" },
                { "[موقعیت شغلی]", "Position", "", "", "", "", "", "", "" },
                { "[فروشنده]", "SalesMan", "", "", "", "CUSTUSER", "SALESMAN", "", "SALESMAN" },
                { "[اندازه کمر]", "WaistSize", "CUSTWSTSZ", "", "", "", "MID_SHO", "", "" },
                { "[اندازه ران]", "ThighSize", "CUSTHIPSZ", "", "", "", "UPLEG_SHO", "", "" },
                { "[اندازه ساق]", "CalfSize", "CUSTSHNSZ", "", "", "", "LEG_SHO", "", "" },
                { "", "", "", "", "", "", "", "", "" }
            };
            // Table for the Queue software, with three columns: label, property name, and one
            // source name. The source name repeats the property name in almost every row. The
            // exceptions are Code and Discount, whose third cell is empty, and AccountNumber,
            // which maps to "Special Discount Code".
            var queueFields = new[,]
            {
                { "[پم]", "Code", "" },
                { "[شماره حساب]", "AccountNumber", "Special Discount Code" },
                { "[نام]", "FName", "FName" },
                { "[نام خانوادگی]", "LName", "LName" },
                { "[نام پدر]", "FatherName", "FatherName" },
                { "[کدملی]", "NationalCode", "NationalCode" },
                { "[کد پستی]", "PostalCode", "PostalCode" },
                { "[شماره شناسنامه]", "IdentityNumber", "IdentityNumber" },
                { "[تاریخ تولد]", "BirthDate", "BirthDate" },
                { "[شغل]", "JobName", "JobName" },
                { "[تلفن ضروری]", "ServicePhone", "ServicePhone" },
                { "[موبایل]", "Mobile", "Mobile" },
                { "[تلفن منزل]", "HomePhone", "HomePhone" },
                { "[آدرس]", "Address", "Address" },
                { "[اندازه پای چپ]", "FeetSizeLeft", "FeetSizeLeft" },
                { "[اندازه پای راست]", "FeetSizeRight", "FeetSizeRight" },
                { "[دسته نشان]", "MarkFK", "MarkFK" },
                { "[کد مربی]", "TrainerCode", "TrainerCode" },
                { "[مربی کان]", "KataTrainer", "KataTrainer" },
                { "[مربی فیتنس]", "BodybuildingTrainer", "BodybuildingTrainer" },
                { "[محل صدور]", "IdentityPlace", "IdentityPlace" },
                { "[ایمیل]", "Email", "Email" },
                { "[عکس]", "Photo", "Photo" },
                { "[وضعیت]", "Status", "Status" },
                { "[جنسیت]", "Gender", "Gender" },
                { "[وضعیت تاهل]", "Marriage", "Marriage" },
                { "[محدودیت تردد]", "Limited", "Limited" },
                { "[درصد تخفیف]", "Discount", "" },
                { "[باشگاه]", "SubsidiaryFK", "SubsidiaryFK" },
                { "[کد باشگاه]", "SubsidiaryId", "SubsidiaryId" },
                { "[موقعیت شغلی]", "Position", "Position" },
                { "[فروشنده]", "SalesMan", "SalesMan" },
                { "[اندازه کمر]", "WaistSize", "WaistSize" },
                { "[اندازه ران]", "ThighSize", "ThighSize" },
                { "[اندازه ساق]", "CalfSize", "CalfSize" },
                { "", "", "" }
            };
            // Table for the Shift software, in the 24-column layout. Unlike academyFields, column
            // 7 is empty and the property-like names sit in column 18 instead. The Code,
            // AccountNumber and MarkFK rows carry "Today" in column 23. Its trailing row is
            // entirely empty.
            var shiftFields = new[,]
            {
                { "[پم]", "Code", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Person", "", "", "", "", "Today" },
                { "[شماره حساب]", "AccountNumber", "", "", "CODE", "", "", "", "", "", "", "", "", "", "", "", "", "", "AccountNumber", "", "AccountNumber2", "accountNumber", "ACCOUNT", "Today" },
                { "[نام]", "FName", "", "", "CUSTNAME", "", "", "", "", "", "", "", "", "", "", "", "", "", "FName", "", "", "fName", "FNAME", "" },
                { "[نام خانوادگی]", "LName", "", "", "CUSTFAMILY", "", "", "", "", "", "", "", "", "", "", "", "", "", "LName", "", "FIRSTTrainerFamily", "lName", "LNAME", "" },
                { "[نام پدر]", "FatherName", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "FatherName", "", "", "", "", "" },
                { "[کدملی]", "NationalCode", "", "", "", "", "", "", "", "", "", "", "", "PID", "", "", "", "", "Pid", "", "", "nationalCode", "PID", "" },
                { "[کد پستی]", "PostalCode", "", "", "ZIPCODE", "", "", "", "", "", "", "", "", "", "", "", "", "", "PostalCode", "", "", "postalCode", "ZIPCODE", "" },
                { "[شماره شناسنامه]", "IdentityNumber", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "IdentityNumber", "", "", "identityNumber", "", "" },
                { "[تاریخ تولد]", "BirthDate", "", "", "BIRTHDATE", "", "", "", "", "", "", "", "", "", "", "", "", "", "BirthDate", "", "BIRTHDATE", "birthDate", "BIRTHDATE", "" },
                { "[شغل]", "JobName", "", "", "", "", "", "", "", "", "", "", "", "Job", "", "", "", "", "JobName", "", "", "", "", "" },
                { "[تلفن ضروری]", "ServicePhone", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "ServicePhone", "", "", "", "", "" },
                { "[موبایل]", "Mobile", "", "", "CELLPHONE", "", "MOBILE", "", "", "", "", "", "", "CellPhone", "", "", "", "", "Mobile", "", "", "mobile", "CELLPHONE", "" },
                { "[تلفن منزل]", "HomePhone", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "HomePhone", "", "", "homePhone", "PHONE", "" },
                { "[آدرس]", "Address", "", "", "ADRESS", "", "", "", "", "", "", "", "", "Address", "", "", "", "", "Address", "", "FIRSTTrainerAddress", "address", "ADRESS", "" },
                { "[اندازه پای چپ]", "FeetSizeLeft", "", "", "LEFT_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "KataFootSizeLeft", "", "", "", "", "" },
                { "[اندازه پای راست]", "FeetSizeRight", "", "", "RIGHT_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "KataFootSizeRight", "", "", "", "", "" },
                { "[دسته نشان]", "MarkFK", "", "", "", "CUSTKATA2", "", "", "", "", "", "", "", "Rank", "", "", "", "", "MarkFK", "", "", "", "KATA", "Today" },
                { "[کد مربی]", "TrainerCode", "", "", "", "CUSTHOD2", "", "", "", "", "", "", "", "TrainerCode", "", "", "", "", "TrainerCode", "", "", "", "TRAINERCODE", "" },
                { "[مربی کان]", "KataTrainer", "", "", "", "CUSTKATA3", "", "", "", "", "", "", "", "KataTrainer", "", "", "", "", "KataTrainer", "", "", "", "", "" },
                { "[مربی فیتنس]", "BodybuildingTrainer", "", "", "", "CUSTFVC", "", "", "", "", "", "", "", "BodybuildingTrainer", "", "", "", "", "BodybuildingTrainer", "", "", "", "", "" },
                { "[محل صدور]", "IdentityPlace", "", "", "", "", "", "", "", "", "", "", "", "IdentityPlace", "", "", "", "", "IdentityPlace", "", "", "", "", "" },
                { "[ایمیل]", "Email", "", "", "EMAIL", "", "", "", "", "", "", "", "", "", "", "", "", "", "Email", "", "EMAIL", "email", "EMAIL", "" },
                { "[عکس]", "Photo", "", "", "", "IMG", "", "", "", "", "PHOTO", "", "", "Picture", "", "", "", "", "Photo", "", "imgTrainer", "imageByte", "PHOTO", "" },
                { "[وضعیت]", "Status", "", "", "STATE", "", "", "", "", "", "", "", "", "", "", "", "", "", "Status", "", "", "", "", "" },
                { "[جنسیت]", "Gender", "", "", "SEX", "", "", "", "", "", "", "SEX", "", "Gender", "", "", "", "", "Gender", "", "isMale", "gender", "", "" },
                { "[وضعیت تاهل]", "Marriage", "", "", "ATMARRIAG", "", "", "", "", "", "", "", "", "", "", "", "", "", "Marriage", "", "", "", "", "" },
                { "[محدودیت تردد]", "Limited", "", "", "CUSTNOLIMIT", "", "", "", "", "", "", "", "", "", "", "", "", "", "Limited", "", "isLimit", "isLimit", "IsLimit", "" },
                { "[درصد تخفیف]", "Discount", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Discount", "", "", "", "", "" },
                { "[باشگاه]", "SubsidiaryFK", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "SUBSIDIARY", "", "", "" },
                { "[کد باشگاه]", "SubsidiaryId", "", "", "CODEBRANCH", "", "", "", "", "", "CODEBRANCH", "", "", "", "", "", "", "", "SubsidiaryId", "", "CODEBRANCH", "", "", "" },
                { "[موقعیت شغلی]", "Position", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Position", "", "", "", "", "" },
                { "[فروشنده]", "SalesMan", "", "", "SALESMAN", "", "", "", "", "", "SALESMAN", "", "", "", "", "", "", "", "SalesMan", "", "PersonFacility|SalesMan&SalesMan", "", "", "" },
                { "[اندازه کمر]", "WaistSize", "", "", "MID_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ران]", "ThighSize", "", "", "UPLEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "[اندازه ساق]", "CalfSize", "", "", "LEG_SHO", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
                { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }
            };

            // Stays null when SelectedSoftware matches none of the case labels below, because the
            // switch has no default. In that case null is passed to the ExcelData constructor as
            // is.
            string[,] array = null;
            // Selects by the specific software value, not by SelectedSoftwareGroup; the field
            // additions further down test both. Stacked case labels fall through to a shared
            // table, so Club and Fitness use the same table, and so do Charge, Apartment and
            // Building.
            switch (ClubConfiguration.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Fitness:
                    array = clubFields;
                    // Overwrites the label cell of row 1 (the AccountNumber row) in the table just
                    // chosen. Example: with Club selected and type "K", clubFields[1,0] changes
                    // from its bracketed label to "AccountNumber" while column 1 stays
                    // "AccountNumber". With any other type, the bracketed label remains. The
                    // change only affects this call's local table.
                    if (type == "K")
                    {
                        array[1, 0] = "AccountNumber";
                    }
                    // Without this break the Club and Fitness path would not compile, since C#
                    // forbids falling from one non-empty case section into the next.
                    break;
                case Constants.Softwares.Queue:
                    // The Queue table is used without any label change, whatever type is.
                    array = queueFields;
                    break;
                case Constants.Softwares.Charge:
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    // Charge, Apartment and Building share fixedFields, and none of them applies
                    // the type "K" rewrite.
                    array = fixedFields;
                    break;
                case Constants.Softwares.GameClub:
                    // GameClub gets the nine-column table. That width only differs from the others
                    // in the array handed to ExcelData.
                    array = gameClubFields;
                    break;
                case Constants.Softwares.Academy:
                    array = academyFields; 
                    // Same rewrite as the Club and Fitness case, but the label becomes
                    // "AccountNumber2". That matches what academyFields already has in column 7 of
                    // that row. Example: with Academy selected and type "K", academyFields[1,0]
                    // becomes "AccountNumber2", while academyFields[1,1] is still "AccountNumber".
                    if (type == "K")
                    {
                        array[1, 0] = "AccountNumber2";
                    }
                    break;
                case Constants.Softwares.Shift:
                    // Shift gets its own table, and type has no effect on it.
                    array = shiftFields;
                    break;
            }
            // Replaces whatever instance a previous call left in the static Person_ExcelData.
            // Validation is passed as a method-group delegate alongside the selected table. All
            // the Fields.Add calls below go to this new instance, so they must come after this
            // line.
            Person_ExcelData = new ExcelData(array, Validation);
            // LName is added for every software, and it is added before Code. This makes it the
            // first entry in Fields.
            Person_ExcelData.Fields.Add(new ExcelField("LName", true, "", null, ExcelDataType.String, ""));
            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Club)
            {
                // In the Club software group, the Code field's final argument is an empty string.
                Person_ExcelData.Fields.Add(new ExcelField("Code", false, "", null, ExcelDataType.String, ""));
            }
            else
            {
                // For every group other than Club, the Code field is identical except that its
                // final argument is the string "True".
                Person_ExcelData.Fields.Add(new ExcelField("Code", false, "", null, ExcelDataType.String, "True"));
            }
            // AccountNumber is added for every software, with the same false flag that Code uses.
            // The other unconditional fields here pass true.
            Person_ExcelData.Fields.Add(new ExcelField("AccountNumber", false, "", null, ExcelDataType.String, ""));
            Person_ExcelData.Fields.Add(new ExcelField("FName", true, "", null, ExcelDataType.String, ""));
            // NationalCode is one of three fields in this method that get a validator delegate,
            // here CheckNationalCode. The other two are MarkFK and TrainerCode.
            Person_ExcelData.Fields.Add(new ExcelField("NationalCode", true, "", CheckNationalCode, ExcelDataType.String, ""));
            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Charge)
            {
                // PostalCode is added only when the software group is Charge. No software value is
                // tested here.
                Person_ExcelData.Fields.Add(new ExcelField("PostalCode", true, "", null, ExcelDataType.String, ""));
            }
            // Mixes a group test with a specific software test, so GameClub gets IdentityNumber
            // even if it is not in the Charge group.
            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Charge || ClubConfiguration.SelectedSoftware == Constants.Softwares.GameClub)
            {
                // IdentityNumber is the only field in this method typed as ExcelDataType.Double.
                // Every other field is a String or a Date.
                Person_ExcelData.Fields.Add(new ExcelField("IdentityNumber", true, "", null, ExcelDataType.Double, ""));
            }
            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Club)
            {
                // DateTime.Today is evaluated when this line runs. The default date is therefore
                // the import day, with its time part at midnight.
                Person_ExcelData.Fields.Add(new ExcelField("BirthDate", true, "", null, ExcelDataType.Date, DateTime.Today));
            }
            // This condition uses the specific software, not the group, and is checked only when
            // the block above did not add BirthDate.
            else if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.Fitness)
            {
                // Same field as in the Club group branch, so BirthDate appears at most once in
                // Fields.
                Person_ExcelData.Fields.Add(new ExcelField("BirthDate", true, "", null, ExcelDataType.Date, DateTime.Today));
            }
            // PlaceOfIssue is added for every software. The tables above have no row whose
            // property name is PlaceOfIssue.
            Person_ExcelData.Fields.Add(new ExcelField("PlaceOfIssue", true, "", null, ExcelDataType.String, ""));
            // The same condition guards the string-table field further down, so JobName and that
            // field are always added together or not at all.
            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.Queue || ClubConfiguration.SelectedSoftware == Constants.Softwares.Shift)
            {
                // JobName is added for the Club group, and for the Queue and Shift softwares
                // whatever their group.
                Person_ExcelData.Fields.Add(new ExcelField("JobName", true, "", null, ExcelDataType.String, ""));
            }
            // ServicePhone, Mobile, HomePhone and Address are added for every software. They all
            // use the same true flag, empty third argument, no validator, String type and empty
            // final value.
            Person_ExcelData.Fields.Add(new ExcelField("ServicePhone", true, "", null, ExcelDataType.String, ""));
            Person_ExcelData.Fields.Add(new ExcelField("Mobile", true, "", null, ExcelDataType.String, ""));
            Person_ExcelData.Fields.Add(new ExcelField("HomePhone", true, "", null, ExcelDataType.String, ""));
            Person_ExcelData.Fields.Add(new ExcelField("Address", true, "", null, ExcelDataType.String, ""));
            // MarkFK differs from its neighbours in two ways: its third argument is "Today"
            // instead of an empty string, and it has CheckMarkFK as validator. "Today" also
            // appears in column 23 of several tables' MarkFK rows.
            Person_ExcelData.Fields.Add(new ExcelField("MarkFK", true, "Today", CheckMarkFK, ExcelDataType.String, ""));
            // This field's name comes from Resources2.StringTable at run time rather than from a
            // literal. It is added for every software as a Date field whose final value is
            // DateTime.Today at the moment of the call.
            Person_ExcelData.Fields.Add(new ExcelField(Resources2.StringTable.Lookup(557086), true, "", null, ExcelDataType.Date, DateTime.Today));
            if (ClubConfiguration.SelectedSoftwareGroup == Constants.SoftwareGroups.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.Queue || ClubConfiguration.SelectedSoftware == Constants.Softwares.Shift)
            {
                // Also named through Resources2.StringTable, and guarded exactly like JobName.
                Person_ExcelData.Fields.Add(new ExcelField(Resources2.StringTable.Lookup(557110), true, "", null, ExcelDataType.String, ""));
            }
            // Tests four specific software values and no group, unlike the JobName condition
            // above. Any other software in the Club group does not get TrainerCode.
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.Fitness || ClubConfiguration.SelectedSoftware == Constants.Softwares.Queue || ClubConfiguration.SelectedSoftware == Constants.Softwares.Shift)
            {
                // TrainerCode is the third field with a validator delegate, here CheckTrainerCode.
                Person_ExcelData.Fields.Add(new ExcelField("TrainerCode", true, "", CheckTrainerCode, ExcelDataType.String, ""));
            }
            // WaistSize, ThighSize, CalfSize and Email are added for every software, after all the
            // conditional fields. This keeps them at the end of Fields in every configuration.
            Person_ExcelData.Fields.Add(new ExcelField("WaistSize", true, "", null, ExcelDataType.String, ""));
            Person_ExcelData.Fields.Add(new ExcelField("ThighSize", true, "", null, ExcelDataType.String, ""));
            Person_ExcelData.Fields.Add(new ExcelField("CalfSize", true, "", null, ExcelDataType.String, ""));
            Person_ExcelData.Fields.Add(new ExcelField("Email", true, "", null, ExcelDataType.String, ""));
            // The wizard receives the same ExcelData instance that is held in the static
            // Person_ExcelData.
            var importDialogForm = new ExcelImportWizardForm(Person_ExcelData);
            // ShowDialog is modal, so ImportExcel does not return until the wizard closes. The
            // DialogResult it returns is not read here.
            importDialogForm.ShowDialog();
        }
    }
}
