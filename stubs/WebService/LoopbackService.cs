// Stand-in for the maker's SOAP web services (the account and support service, the machine
// registration service and the SMS service, primary and backup): a small HTTP listener on
// 127.0.0.1 that answers the SOAP calls the proxies in src/JalleNex make. It keeps every call
// it was sent. Forgot password answers that the mail went out; machine registration always
// refuses, so nothing here registers, licenses or activates the program; SMS and comments are
// kept and numbered or listed back. A call it doesn't serve gets a SOAP fault.
// Tests start it in-process; for a run, start it with Run() (README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WebServiceStandIn
{
    public class LoopbackService : IDisposable
    {
        public const int DefaultPort = 8730;

        public class Call
        {
            public string Method;
            public Dictionary<string, string> Fields;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly List<Call> calls = new List<Call>();

        public LoopbackService(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public List<Call> Calls
        {
            get { lock (calls) { return calls.ToList(); } }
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

        /// <summary>
        /// Serves on the default port until the process ends, writing each call it takes.
        /// </summary>
        public static void Run()
        {
            LoopbackService service = new LoopbackService(DefaultPort);
            service.Start();
            Console.WriteLine("Web-service stand-in on http://127.0.0.1:" + DefaultPort + "/");
            for (int seen = 0; ; Thread.Sleep(200))
            {
                foreach (Call call in service.Calls.Skip(seen))
                {
                    Console.WriteLine(call.Method + ": " + string.Join(", ", call.Fields.Select(f => f.Key + "=" + f.Value)));
                    seen++;
                }
            }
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
                string request = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                XElement operation = XDocument.Parse(request).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
                Call call = new Call { Method = operation.Name.LocalName, Fields = operation.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value) };
                string result;
                lock (calls)
                {
                    calls.Add(call);
                    result = Answer(call);
                }
                string body = result == null
                    ? "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + call.Method + " is not served by the stand-in</faultstring></soap:Fault>"
                    : "<" + call.Method + "Response xmlns=\"http://tempuri.org/\"><" + call.Method + "Result>" + SecurityElement.Escape(result) + "</" + call.Method + "Result></" + call.Method + "Response>";
                byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
                context.Response.StatusCode = result == null ? 500 : 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(Call call)
        {
            switch (call.Method)
            {
                case "ForgotSoftwarePassword":
                    return "true";
                case "AddSystem":
                    return "false";
                case "SendSMS":
                    return calls.Count(c => c.Method == "SendSMS").ToString();
                case "AddComment":
                case "SendComment":
                    return "true";
                case "GetComments":
                    return string.Join("\n", calls.Where(c => (c.Method == "AddComment" || c.Method == "SendComment") && c.Fields["productName"] == call.Fields["productName"])
                        .Select(c => c.Fields["userName"] + ": " + c.Fields["text"]));
                default:
                    return null;
            }
        }
    }
}
