/*
 * Starts the desktop application. Main takes a named mutex so only one instance runs per install
 * directory, and shows a splash form on its own thread. RunStartup then sets the culture, loads
 * fonts, and runs the database, web service, expiry and authorization steps, advancing the splash
 * before each one; any failed check hides the splash and returns. After the checks pass, a Windows
 * Forms timer and the system TimeChanged event both feed CheckExpireDate, which compares today
 * with the expiry date stored in the local database. The login form must return OK before MainForm
 * is created and its message loop runs.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ValdaLor.Controls;
using ValdaLor.Classes;
using ValdaLor.Code;
using MiviZo;
using App.Config;
using App.Database;
using Licensing2;
using PersonPresenceMaintenance;

namespace App.Licensing
{
    internal static class Bootstrapper
    {
        /// <summary>
        /// RunStartup uses this shared object for the startup expiry check, and CheckExpireDate
        /// reads its IsDevelopment and ExpireDate.
        /// </summary>
        public static ApiCredentials LicenseService = new ApiCredentials(ClubConfiguration.InitializeConfiguration());
        /// <summary>
        /// Stays null until login succeeds, which is why CheckExpireDate calls ChangeDate through a
        /// null-conditional.
        /// </summary>
        public static MainForm MainWindow = null;
        static SplashForm oSplashForm = null;
        static System.Windows.Forms.Timer SoftTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Re-entrancy guard for CheckExpireDate: it is set on entry and cleared before each normal
        /// return, so a second trigger during a check is ignored.
        /// </summary>
        static bool IsTimeChanged = false;

        // A static constructor runs the field initialisers above, and so the configuration,
        // before Main reads InstallDirectory.
        static Bootstrapper()
        {
        }

        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Backslashes are reserved in kernel object names, so the path is flattened: an
            // install directory of C:\App gives MiviZoMutex_C:_App. Copies installed in different
            // folders can therefore run side by side.
            using (Mutex oMutex = new Mutex(false, "MiviZoMutex_" + ClubConfiguration.InstallDirectory.Replace('\\', '_')))
            {
                try
                {
                    // A zero timeout makes WaitOne return at once. False means another process
                    // holds the mutex, so this instance exits without a message.
                    if (!oMutex.WaitOne(0, false))
                    {
                        return;
                    }
                }
                catch
                {
                    // WaitOne can throw, for example AbandonedMutexException when a previous
                    // holder ended without releasing; startup is abandoned in that case as well.
                    return;
                }

                Form oInitialForm = new Form();
                oInitialForm.Visible = false;
                oInitialForm.StartPosition = FormStartPosition.CenterScreen;
                oInitialForm.FormBorderStyle = FormBorderStyle.None;
                oInitialForm.Width = 0;
                oInitialForm.Height = 0;

                oInitialForm.Show();
                oInitialForm.Close();

                oSplashForm = new SplashForm();
                // ShowDialog gives the splash its own message loop on this thread, so it keeps
                // painting while RunStartup blocks the main thread.
                Thread oSplashThread = new Thread(delegate() { oSplashForm.ShowDialog(); });
                oSplashThread.Start();

                // RunStartup only returns after the main window closes or a check fails, so the
                // mutex is held for the whole session.
                RunStartup();
            }
        }

        public static void HideSplash()
        {
            try
            {
                // Errors while closing are swallowed so that a splash problem never interrupts
                // startup or a failure path.
                LriehFPMUtae8DcPHLJ.FormHelper.CloseSplashForm(oSplashForm);
            }
            catch
            {
            }
        }

        public static void RunStartup()
        {
            InitCulture();

            oSplashForm.IncreaseProgress();
            Utils.InitSoftwareFonts();

            oSplashForm.IncreaseProgress();
            if (!DatabaseHelper.CheckDatabaseFile())
            {
                HideSplash();
                return;
            }

            oSplashForm.IncreaseProgress();
            AttendanceBatch.ConnectToWebService();

            oSplashForm.IncreaseProgress();
            if (!LicenseService.CheckExpireDate(DatabaseHelper.LocalConnection))
            {
                HideSplash();
                return;
            }

            oSplashForm.IncreaseProgress();
            if (!AuthorizationCheck())
            {
                HideSplash();
                return;
            }

            oSplashForm.IncreaseProgress();
            HideSplash();

            // The two triggers are wired only after every check has passed. A system clock change
            // calls CheckExpireDate with false, and a timer tick calls it with true.
            SystemEvents.TimeChanged += new EventHandler(TenSecTimer_Elapsed);
            SoftTimer.Tick += new EventHandler(SoftTimer_Elapsed);
            // The interval must be set before Start so that the first tick lands just after
            // midnight.
            SetSoftTimerInterval();
            SoftTimer.Start();

            LoginForm oLoginForm = new LoginForm();
            if (oLoginForm.ShowDialog() == DialogResult.OK)
            {
                Utils.InitValues();

                MainWindow = new MainForm();
                System.Windows.Forms.Application.Run(MainWindow);
            }
        }

        private static void InitCulture()
        {
            CultureInfo oCulture = new CultureInfo("is-IS");
            // The is-IS separators are set explicitly, so 1234567.5 formats as 1.234.567,5.
            // NumberNegativePattern 1 places the sign in front, as in -1,5.
            NumberFormatInfo oNumFormat = new NumberFormatInfo()
            {
                CurrencyDecimalSeparator = ",",
                CurrencyGroupSeparator = ".",
                CurrencyGroupSizes = new int[] { 3 },
                NumberDecimalSeparator = ",",
                NumberGroupSeparator = ".",
                NumberGroupSizes = new int[] { 3 },
                NumberNegativePattern = 1,
                PercentDecimalSeparator = ",",
                PercentGroupSeparator = ".",
                PercentGroupSizes = new int[] { 3 }
            };
            oCulture.NumberFormat = oNumFormat;
            // Only the calling thread gets this culture; the splash thread keeps its own.
            Thread.CurrentThread.CurrentCulture = oCulture;
            Thread.CurrentThread.CurrentUICulture = oCulture;
        }

        private static bool AuthorizationCheck()
        {
            // Only these six product kinds run the checks below; any other selection passes
            // straight to true.
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Accounting ||
                ClubConfiguration.SelectedSoftware == Constants.Softwares.AccountingPlus ||
                ClubConfiguration.SelectedSoftware == Constants.Softwares.AS ||
                ClubConfiguration.SelectedSoftware == Constants.Softwares.Inventory ||
                ClubConfiguration.SelectedSoftware == Constants.Softwares.Guard ||
                ClubConfiguration.SelectedSoftware == Constants.Softwares.Taxpayer)
            {
                if (!DatabaseHelper.ValidateConnectionFile())
                {
                    DatabaseHelper.ConfirmAndRestart();
                    return false;
                }

                // The software-ID and version checks apply only in local mode; in any other mode,
                // a valid connection file is enough.
                if (DatabaseHelper.IsLocalMode)
                {
                    if (!ApiCredentials.CheckSoftwareId(DatabaseHelper.MainConnection, ClubConfiguration.SoftwareId))
                    {
                        DatabaseHelper.ConfirmAndRestart();
                        return false;
                    }

                    if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Taxpayer)
                    {
                        // Taxpayer uses a mode-specific version check, while the other five
                        // products use the startup version check.
                        if (!DatabaseHelper.CheckVersionForMode())
                        {
                            DatabaseHelper.ConfirmAndRestart();
                            return false;
                        }
                    }
                    else
                    {
                        if (!DatabaseHelper.CheckVersionOnStartup())
                        {
                            DatabaseHelper.ConfirmAndRestart();
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private static void CheckExpireDate(bool Manually)
        {
            if (IsTimeChanged)
            {
                return;
            }
            IsTimeChanged = true;

            // The date display and the timer are refreshed before the development check, so they
            // also update in development builds.
            MainWindow?.ChangeDate();
            SetSoftTimerInterval();

            if (LicenseService.IsDevelopment)
            {
                IsTimeChanged = false;
                return;
            }

            try
            {
                DateTime? ExpireDate = ApiCredentials.GetExpireDateFromDatabase(DatabaseHelper.LocalConnection);
                // When no date is stored, or the stored date equals today, nothing further
                // happens.
                if (!ExpireDate.HasValue || ExpireDate == DateTime.Today)
                {
                    IsTimeChanged = false;
                    return;
                }

                if (Manually)
                {
                    // Timer path: the app exits when today has reached the license ExpireDate.
                    // Otherwise, if today is past the stored date, the stored date is updated and
                    // a message is shown, but the app keeps running.
                    if (DateTime.Today >= LicenseService.ExpireDate)
                    {
                        MessageBoxFa.Show("تمدید شما به اتمام رسیده است. جهت تمدید با شرکت تماس بگیرید", "پایان تمدید", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                        Utils.ExitApp();
                    }
                    else if (DateTime.Today > ExpireDate.Value)
                    {
                        ApiCredentials.UpdateExpireDateInDatabase(DatabaseHelper.LocalConnection);
                        MessageBoxFa.Show("زمان مجاز استفاده از نرم شما به پایان رسیده است. لطفا به منظور فعال سازی آن با شرکت تماس بگیرید.", "پایان زمان استفاده", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    }
                }
                else
                {
                    // Clock-change path: any stored date that differs from today shows an error
                    // and ends the app.
                    MessageBoxFa.Show("تاریخ سیستم شما دستکاری شده است. لطفا تاریخ فعلی را از طریق اینترنت استخراج و نرم افزار را دوباره اجرا نمایید", "توقف نرم افزار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    Utils.ExitApp();
                }
            }
            catch (Exception)
            {
            }
            IsTimeChanged = false;
        }

        static void SoftTimer_Elapsed(object sender, EventArgs e)
        {
            CheckExpireDate(true);
        }

        static void TenSecTimer_Elapsed(object sender, EventArgs e)
        {
            CheckExpireDate(false);
        }

        private static void SetSoftTimerInterval()
        {
            // Gives the milliseconds until ten seconds past the next midnight. At 23:00:00 the
            // interval is 3,610,000 ms, and it never exceeds about 86,410,000, which fits in an
            // int.
            SoftTimer.Interval = (int)(DateTime.Today.AddDays(1).AddSeconds(10) - DateTime.Now).TotalMilliseconds;
        }
    }
}
