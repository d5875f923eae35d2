using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiviZo.Tests
{
    /// <summary>
    /// Each test starts on a fresh copy of the database the build writes, in a folder of its
    /// own that is the program's folder and the current folder, with the state a login leaves:
    /// the configuration read and User.CurrentUser the admin row.
    /// </summary>
    public abstract class TestDatabase : IDisposable
    {
        protected readonly string Folder;

        // The first commit shows some messages from threads of its own while a test pumps its
        // own thread; Mono's X input method, set up for each focused window, then races the
        // test thread's event loop and can end the process. The tests type no text through it.
        static TestDatabase()
        {
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
        }

        protected TestDatabase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "mivizo-" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(Folder, "تنفس", "data");
            Directory.CreateDirectory(data);
            File.Copy(BuiltDatabase(), Path.Combine(data, "DramevioDb.mdb"));
            Environment.CurrentDirectory = Folder;
            ClubConfiguration.InitializeConfiguration();
            ClubConfiguration.AppDirectory = ClubConfiguration.InstallDirectory = Folder;
            User.CurrentUser = User.Get(1);
        }

        private static string BuiltDatabase()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "src", "MiviZo.csproj")))
            {
                dir = dir.Parent;
            }
            return Directory.GetFiles(Path.Combine(dir.FullName, "src", "bin"), "DramevioDb.mdb", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTime).First();
        }

        protected static object Scalar(string sql)
        {
            bool opened = DatabaseHelper.EnsureConnectionOpen();
            object value = DatabaseHelper.QueryScalar(sql);
            DatabaseHelper.CloseIfOpened(opened);
            return value;
        }

        protected static void Execute(string sql)
        {
            bool opened = DatabaseHelper.EnsureConnectionOpen();
            DatabaseHelper.ExecuteCommand(sql);
            DatabaseHelper.CloseIfOpened(opened);
        }

        // A form's field by name, declared on the form's class or on a class it derives from.
        protected static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(form);
                }
            }
            throw new MissingFieldException(name);
        }

        // A workbook in the test's folder, its first sheet holding the rows given.
        protected string Sheet(string file, params object[][] rows)
        {
            string path = Path.Combine(Folder, file);
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(path)))
            {
                OfficeOpenXml.ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sheet1");
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        sheet.Cells[r + 1, c + 1].Value = rows[r][c];
                    }
                }
                package.Save();
            }
            return path;
        }

        // A loopback port that nothing listens on.
        protected static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // Pumps the test thread's messages (the dialog answers) until the condition holds or the
        // time is up.
        protected static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
            }
            return false;
        }

        // Releases the licence check's thread (start), which shows a message and ends the program
        // count times, and answers OK to each message from this thread without pumping it, so that
        // only that thread works the display. This thread's forms are closed first, with the
        // prompts off, as the exits would close them. Returns the texts once the exit after the
        // last answer has run.
        protected static string[] RunToExit(Action start, int count)
        {
            Utils.AutoExit = true;
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Dispose();
            }
            Application.DoEvents();
            Utils.AutoExit = false;
            System.Collections.Generic.List<Form> answered = new System.Collections.Generic.List<Form>();
            System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
            start();
            for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end && !(answered.Count == count && Utils.AutoExit); System.Threading.Thread.Sleep(20))
            {
                Form form;
                try
                {
                    form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                }
                catch (InvalidOperationException)
                {
                    continue; // the list changed on the other thread while it was read
                }
                if (form != null)
                {
                    answered.Add(form);
                    shown.Add(Dialogs.Text(form).Trim());
                    // The exit before this message has run; AutoExit now marks the one after it.
                    Utils.AutoExit = false;
                    form.BeginInvoke(new Action(() => form.DialogResult = DialogResult.OK));
                }
            }
            // Each exit leaves a quit message for this thread: pumped away, it ends no later dialog.
            System.Threading.Thread.Sleep(100);
            WaitFor(() => false, 300);
            Utils.AutoExit = false;
            return shown.ToArray();
        }

        public void Dispose()
        {
            DatabaseHelper.MainConnection.Close();
            DatabaseHelper.LocalConnection.Close();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Answers the dialogs a call opens: each time a modal form comes up, the answer picks the
    /// button to press, and the texts the dialogs showed are kept.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        public readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();

        public Dialogs(Func<Form, DialogResult> answer)
        {
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (form != null && form.Visible)
                {
                    Shown.Add(Text(form));
                    form.DialogResult = answer(form);
                }
            };
            timer.Start();
        }

        // The texts a dialog shows, its controls' in order.
        public static string Text(Form form)
        {
            return string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text));
        }

        public static Dialogs Answer(DialogResult result)
        {
            return new Dialogs(f => result);
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
