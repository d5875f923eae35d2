using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace JalleNex.ir.valdalor.product_system
{
    /// <summary>
    /// SOAP client of the maker's primary machine-registration service, as a generated proxy is.
    /// </summary>
    [WebServiceBinding(Name = "SystemWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class SystemWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The address comes from this proxy's own settings key, separate from the valdalors_system
        /// proxy.
        /// </summary>
        public SystemWebService()
        {
            Url = global::MiviZo.Properties.Settings.Default.JalleNex_ir_valdalor_product_system_SystemWebService;
        }

        /// <summary>
        /// This is a blocking call. The bool is the service's answer, and a failed connection or a
        /// fault throws instead of returning false.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/AddSystem", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AddSystem(string login, string serial, string productName, string hashList)
        {
            return (bool)Invoke("AddSystem", new object[] { login, serial, productName, hashList })[0];
        }
    }
}
