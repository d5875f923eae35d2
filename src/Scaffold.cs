// Scaffold: what the files in the build read of Bootstrapper and MainForm until
// Bootstrapper.cs and MainForm's four parts come into the build; then this file goes.
namespace App.Licensing
{
    internal static class Bootstrapper
    {
        public static Licensing2.ApiCredentials LicenseService;
        public static MiviZo.MainForm MainWindow;
    }
}

namespace MiviZo
{
    public class MainForm : ValdaLor.Forms.LocalForm
    {
        public void SetBackground()
        {
        }
    }
}
