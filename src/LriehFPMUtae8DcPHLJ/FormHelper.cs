using System;
using MiviZo;

namespace LriehFPMUtae8DcPHLJ
{
    public static class FormHelper
    {
        /// <summary>
        /// Closes the splash on its own thread; one not shown yet closes as soon as it shows.
        /// </summary>
        public static void CloseSplashForm(SplashForm splash)
        {
            if (splash.IsHandleCreated)
            {
                splash.Invoke(new Action(splash.Close));
            }
            else
            {
                splash.Shown += (s, e) => splash.Close();
            }
        }
    }
}
