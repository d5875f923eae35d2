using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ServiceSettings.PointAt(port);
            return port;
        }

        // Pumps the test thread's messages (the dialog answers) until the condition holds.
        private static bool WaitFor(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
            }
            return false;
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
            Utils.AutoExit = false;
            using (Dialogs d = Dialogs.Answer(DialogResult.OK))
            {
                SystemHash.CheckHash();
                Assert.True(WaitFor(() => Utils.AutoExit && d.Shown.Count == 5));
                // No return follows ExitApp, so each later rule shows its message too.
                Assert.Equal(new[] { Constant.AppStart, Constant.Please, Constant.InvalidCond, Constant.InvalidAti, Constant.ErrorAct }, d.Shown.Select(s => s.Trim()).ToArray());
            }
            Utils.AutoExit = false;
            string fingerprint = (string)Scalar("SELECT Lcheck FROM Setting");
            Assert.Matches("^[0-9A-F]{64}$", fingerprint);
            LoopbackService.Call call = service.Calls.Single(c => c.Method == "AddSystem");
            Assert.Equal(new[] { "mlogin", "", "MiviZo", fingerprint }, call.Fields.Values.ToArray());
            Assert.False((bool)Scalar("SELECT Acted FROM Setting"));
        }
    }
}
