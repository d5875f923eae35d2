using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace JalleNex.ir.valdalors
{
    /// <summary>
    /// SOAP client of the maker's backup account service, as a generated proxy is; the
    /// callers turn to it when the primary service can't be reached.
    /// </summary>
    [WebServiceBinding(Name = "WebServiceSoap", Namespace = "http://tempuri.org/")]
    public class WebService : SoapHttpClientProtocol
    {
        public WebService()
        {
            Url = global::MiviZo.Properties.Settings.Default.JalleNex_ir_valdalors_WebService;
        }

        [SoapDocumentMethod("http://tempuri.org/ForgotSoftwarePassword", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ForgotSoftwarePassword(string login, string softwareName, string productName, string userName, string eMail)
        {
            return (bool)Invoke("ForgotSoftwarePassword", new object[] { login, softwareName, productName, userName, eMail })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetComments", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetComments(string productName)
        {
            return (string)Invoke("GetComments", new object[] { productName })[0];
        }
    }
}
