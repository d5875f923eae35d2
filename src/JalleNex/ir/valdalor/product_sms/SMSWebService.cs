namespace JalleNex.ir.valdalor.product_sms
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the maker's SMS service, as a generated proxy is.
    /// </summary>
    [WebServiceBinding(Name = "SMSWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class SMSWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The address is read at construction from its own settings key.
        /// </summary>
        public SMSWebService()
        {
            Url = global::MiviZo.Properties.Settings.Default.JalleNex_ir_valdalor_product_sms_SMSWebService;
        }

        /// <summary>
        /// This is a blocking call that returns the service's reply text unchanged. A SOAP fault or
        /// a failed connection is thrown as an exception.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SendSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendSMS(string mobile, string text)
        {
            return (string)Invoke("SendSMS", new object[] { mobile, text })[0];
        }
    }
}
