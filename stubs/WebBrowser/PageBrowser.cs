// Stand-in for the Internet Explorer engine behind WebBrowser (a host component Mono lacks:
// its WebBrowser renders nothing and forgets the page): keeps the page a report hands it, so
// DocumentText reads back as it does on Windows, and passes it on to the control.
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class PageBrowser : WebBrowser
    {
        private string page = "";

        public new string DocumentText
        {
            get { return page; }
            set
            {
                page = value ?? "";
                base.DocumentText = page;
            }
        }
    }
}
