// Stand-in for the maker's update service, an outside server: a small HTTP listener on the
// loopback address Updater.VersionChecker asks (VersionChecker.Address) that answers with the
// newest version it is given, by default the program's own, so that there is no update.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace UpdateServiceStandIn
{
    public class VersionService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public Version Newest = typeof(Updater.VersionChecker).Assembly.GetName().Version;

        public VersionService()
        {
            Uri address = new Uri(Updater.VersionChecker.Address);
            listener.Prefixes.Add(address.GetLeftPart(UriPartial.Authority) + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(Newest.ToString());
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
