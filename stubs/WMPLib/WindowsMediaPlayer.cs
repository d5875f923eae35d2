// Stand-in for Windows Media Player's COM interop (WMPLib), a host component this machine
// lacks: a player that takes a URL and plays it through the system's player program.
using System.Diagnostics;

namespace WMPLib
{
    public interface IWMPControls
    {
        void play();
        void stop();
    }

    public interface WindowsMediaPlayer
    {
        string URL { get; set; }
        IWMPControls controls { get; }
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer, IWMPControls
    {
        private Process process;

        public string URL { get; set; }

        public IWMPControls controls
        {
            get { return this; }
        }

        public void play()
        {
            stop();
            process = Process.Start(new ProcessStartInfo("paplay", "\"" + URL + "\"") { UseShellExecute = false });
        }

        public void stop()
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
            }
            process = null;
        }
    }
}
