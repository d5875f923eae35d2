using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Database;
using PersonPresenceMaintenance;
using ValdaLor.Code;
using WebServiceStandIn;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// The web-service jobs against the loopback stand-in service, started on a free port the
    /// settings are pointed at (or, for "down", a free port nothing listens on).
    /// </summary>
    public class WebServiceTests : TestDatabase, IDisposable
    {
        private readonly LoopbackService service;

        public WebServiceTests()
        {
            service = new LoopbackService(PointSettingsAtFreePort());
            service.Start();
        }

        private static int PointSettingsAtFreePort()
        {
            int port = FreePort();
            ServiceSettings.PointAt(port);
            return port;
        }

        void IDisposable.Dispose()
        {
            service.Dispose();
            ServiceSettings.PointAt(LoopbackService.DefaultPort);
            Dispose();
        }

        [Fact]
        public void ConnectToWebService_ServiceUpOrDown_StartGoesOnToTheLicenceCheck()
        {
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            {
                AttendanceBatch.ConnectToWebService();
                Assert.True(WaitFor(() => service.Calls.Any(c => c.Method == "GetComments" && c.Fields["productName"] == "MiviZo")));
                Assert.False(new Licensing2.ApiCredentials("Wave").CheckExpireDate(DatabaseHelper.LocalConnection));

                service.Dispose();
                PointSettingsAtFreePort();
                AttendanceBatch.ConnectToWebService();
                Assert.False(new Licensing2.ApiCredentials("Wave").CheckExpireDate(DatabaseHelper.LocalConnection));
                Assert.Equal(2, d.Shown.Count);
            }
        }

        [Fact]
        public void CheckHash_BuildsTheFingerprint_RegistrationRefused_ExitsOnTheMissingActivation()
        {
            string[] shown = RunToExit(SystemHash.CheckHash, 5);
            // No return follows ExitApp, so each later rule shows its message too.
            Assert.Equal(new[] { Constant.AppStart, Constant.Please, Constant.InvalidCond, Constant.InvalidAti, Constant.ErrorAct }, shown);
            string fingerprint = (string)Scalar("SELECT Lcheck FROM Setting");
            Assert.Matches("^[0-9A-F]{64}$", fingerprint);
            LoopbackService.Call call = service.Calls.Single(c => c.Method == "AddSystem");
            Assert.Equal(new[] { "mlogin", "", "MiviZo", fingerprint }, call.Fields.Values.ToArray());
            Assert.False((bool)Scalar("SELECT Acted FROM Setting"));
        }

        private static object Call(LoginForm form, string method, params object[] args)
        {
            return typeof(LoginForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void LoginForm_Load_FillsTheSavedUser()
        {
            // Its two queries and six columns are hidden strings: the database refuses the
            // stand-in's marker, and the form keeps the designer's text.
            Exception seen = null;
            ThreadExceptionEventHandler record = (o, a) => seen = a.Exception;
            Application.ThreadException += record;
            using (LoginForm form = new LoginForm())
            {
                form.Show();
                Application.ThreadException -= record;
                Assert.Equal("OleDbException", seen.GetType().Name);
                Assert.Contains(Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1388729379), seen.Message);
                Assert.Equal("424", Field<Control>(form, "txtUsername").Text);
            }
        }

        [Fact]
        public void LoginForm_ForgotPassword_ReachesTheServiceAndShowsTheAnswer()
        {
            // SendForgotPassword reads the user's name and e-mail with a hidden query; the request
            // it then makes, on the same worker thread, is this one.
            using (LoginForm form = new LoginForm())
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            {
                Field<Control>(form, "btnForgotPassword").Enabled = true;
                bool answer = false;
                Thread worker = new Thread(() => answer = (bool)Call(form, "RequestPasswordRecovery", 1, "admin", "admin@club.example"));
                worker.Start();
                Assert.True(WaitFor(() => !worker.IsAlive));
                Assert.True(answer);
                LoopbackService.Call call = service.Calls.Single(c => c.Method == "ForgotSoftwarePassword");
                Assert.Equal(new[] { Resources2.StringTable.Lookup((-259600274 << 6) ^ 566078420), App.Config.ClubConfiguration.SettingText02, "MiviZo", "admin", "admin@club.example" }, call.Fields.Values.ToArray());
                Assert.Equal(Resources2.StringTable.Lookup((-849624218 << 6) ^ 1459186154), d.Shown.Single().Trim());
                Assert.False(Field<Control>(form, "btnForgotPassword").Enabled);
            }
        }

        [Fact]
        public void LoginForm_Login_EmptyFieldIsRefusedWithAMessage()
        {
            // The form's own check matches the fields by hidden names, so the validator's default
            // check refuses the empty field; no query runs.
            using (LoginForm form = new LoginForm())
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            {
                Field<Control>(form, "txtUsername").Text = " ";
                Call(form, "btnLogin_Click", null, EventArgs.Empty);
                Assert.Equal("لطفاً این مورد را تکمیل کنید", d.Shown.Single().Trim());
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal(System.Data.ConnectionState.Closed, DatabaseHelper.MainConnection.State);
            }
        }
    }
}
