using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace JalleNex.ir.valdalor.product
{
    /// <summary>
    /// SOAP client of the maker's account and support service, as a generated proxy is: each
    /// operation has its call, and an Async form whose Completed event carries the
    /// *CompletedEventArgs beside this file. The address is the application setting.
    /// </summary>
    [WebServiceBinding(Name = "WebServiceSoap", Namespace = "http://tempuri.org/")]
    public class WebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Each callback is made on the first Async call of its operation and reused after that. It
        /// turns the finished call into that operation's Completed event.
        /// </summary>
        private SendOrPostCallback ForgotSoftwarePasswordOperationCompleted;
        private SendOrPostCallback GetCommentsOperationCompleted;
        private SendOrPostCallback GetCommentsSearchOperationCompleted;
        private SendOrPostCallback AddCommentOperationCompleted;
        private SendOrPostCallback SendCommentOperationCompleted;
        private SendOrPostCallback GetFormatOperationCompleted;

        /// <summary>
        /// The address is read when the proxy is built. Setting Url afterwards moves only this
        /// instance.
        /// </summary>
        public WebService()
        {
            Url = global::MiviZo.Properties.Settings.Default.JalleNex_ir_valdalor_product_WebService;
        }

        /// <summary>
        /// This is a blocking call. The action, namespaces and wrapped literal style must match the
        /// service's contract, or the server will not recognise the request.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/ForgotSoftwarePassword", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ForgotSoftwarePassword(string login, string softwareName, string productName, string userName, string eMail)
        {
            // Arguments go in the order the service declares them, and element 0 of the results is
            // the return value. A SOAP fault or a failed connection is thrown as an exception, not
            // returned as false.
            return (bool)Invoke("ForgotSoftwarePassword", new object[] { login, softwareName, productName, userName, eMail })[0];
        }

        /// <summary>
        /// Raised when the Async form finishes. The library posts it to the synchronization context
        /// that was current when the call started.
        /// </summary>
        public event ForgotSoftwarePasswordCompletedEventHandler ForgotSoftwarePasswordCompleted;

        /// <summary>
        /// The overloads without userState pass null.
        /// </summary>
        public void ForgotSoftwarePasswordAsync(string login, string softwareName, string productName, string userName, string eMail)
        {
            ForgotSoftwarePasswordAsync(login, softwareName, productName, userName, eMail, null);
        }

        /// <summary>
        /// A non-null userState must differ from that of any call still running, or InvokeAsync
        /// throws. It comes back unchanged on the event args.
        /// </summary>
        public void ForgotSoftwarePasswordAsync(string login, string softwareName, string productName, string userName, string eMail, object userState)
        {
            if (ForgotSoftwarePasswordOperationCompleted == null)
            {
                ForgotSoftwarePasswordOperationCompleted = new SendOrPostCallback(OnForgotSoftwarePasswordOperationCompleted);
            }
            InvokeAsync("ForgotSoftwarePassword", new object[] { login, softwareName, productName, userName, eMail }, ForgotSoftwarePasswordOperationCompleted, userState);
        }

        private void OnForgotSoftwarePasswordOperationCompleted(object arg)
        {
            // With no handler attached, the outcome is dropped, and so is any error.
            if (ForgotSoftwarePasswordCompleted != null)
            {
                // Results, Error, Cancelled and UserState are handed over as they arrive.
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                ForgotSoftwarePasswordCompleted(this, new ForgotSoftwarePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Returns all the product's comments as a single text.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetComments", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetComments(string productName)
        {
            return (string)Invoke("GetComments", new object[] { productName })[0];
        }

        public event GetCommentsCompletedEventHandler GetCommentsCompleted;

        public void GetCommentsAsync(string productName)
        {
            GetCommentsAsync(productName, null);
        }

        public void GetCommentsAsync(string productName, object userState)
        {
            if (GetCommentsOperationCompleted == null)
            {
                GetCommentsOperationCompleted = new SendOrPostCallback(OnGetCommentsOperationCompleted);
            }
            InvokeAsync("GetComments", new object[] { productName }, GetCommentsOperationCompleted, userState);
        }

        private void OnGetCommentsOperationCompleted(object arg)
        {
            if (GetCommentsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetCommentsCompleted(this, new GetCommentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// The same as GetComments, with text sent to the service as the search term.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCommentsSearch", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCommentsSearch(string productName, string text)
        {
            return (string)Invoke("GetCommentsSearch", new object[] { productName, text })[0];
        }

        public event GetCommentsSearchCompletedEventHandler GetCommentsSearchCompleted;

        public void GetCommentsSearchAsync(string productName, string text)
        {
            GetCommentsSearchAsync(productName, text, null);
        }

        public void GetCommentsSearchAsync(string productName, string text, object userState)
        {
            if (GetCommentsSearchOperationCompleted == null)
            {
                GetCommentsSearchOperationCompleted = new SendOrPostCallback(OnGetCommentsSearchOperationCompleted);
            }
            InvokeAsync("GetCommentsSearch", new object[] { productName, text }, GetCommentsSearchOperationCompleted, userState);
        }

        private void OnGetCommentsSearchOperationCompleted(object arg)
        {
            if (GetCommentsSearchCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetCommentsSearchCompleted(this, new GetCommentsSearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// The bool is the service's answer. A failed connection throws instead of returning false.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/AddComment", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AddComment(string productName, string userName, string text)
        {
            return (bool)Invoke("AddComment", new object[] { productName, userName, text })[0];
        }

        public event AddCommentCompletedEventHandler AddCommentCompleted;

        public void AddCommentAsync(string productName, string userName, string text)
        {
            AddCommentAsync(productName, userName, text, null);
        }

        public void AddCommentAsync(string productName, string userName, string text, object userState)
        {
            if (AddCommentOperationCompleted == null)
            {
                AddCommentOperationCompleted = new SendOrPostCallback(OnAddCommentOperationCompleted);
            }
            InvokeAsync("AddComment", new object[] { productName, userName, text }, AddCommentOperationCompleted, userState);
        }

        private void OnAddCommentOperationCompleted(object arg)
        {
            if (AddCommentCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                AddCommentCompleted(this, new AddCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Unlike AddComment, this also carries an e-mail address for the reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SendComment", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SendComment(string productName, string userName, string eMail, string text)
        {
            return (bool)Invoke("SendComment", new object[] { productName, userName, eMail, text })[0];
        }

        public event SendCommentCompletedEventHandler SendCommentCompleted;

        public void SendCommentAsync(string productName, string userName, string eMail, string text)
        {
            SendCommentAsync(productName, userName, eMail, text, null);
        }

        public void SendCommentAsync(string productName, string userName, string eMail, string text, object userState)
        {
            if (SendCommentOperationCompleted == null)
            {
                SendCommentOperationCompleted = new SendOrPostCallback(OnSendCommentOperationCompleted);
            }
            InvokeAsync("SendComment", new object[] { productName, userName, eMail, text }, SendCommentOperationCompleted, userState);
        }

        private void OnSendCommentOperationCompleted(object arg)
        {
            if (SendCommentCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                SendCommentCompleted(this, new SendCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Returns the service's text for productName as is.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetFormat", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetFormat(string productName)
        {
            return (string)Invoke("GetFormat", new object[] { productName })[0];
        }

        public event GetFormatCompletedEventHandler GetFormatCompleted;

        public void GetFormatAsync(string productName)
        {
            GetFormatAsync(productName, null);
        }

        public void GetFormatAsync(string productName, object userState)
        {
            if (GetFormatOperationCompleted == null)
            {
                GetFormatOperationCompleted = new SendOrPostCallback(OnGetFormatOperationCompleted);
            }
            InvokeAsync("GetFormat", new object[] { productName }, GetFormatOperationCompleted, userState);
        }

        private void OnGetFormatOperationCompleted(object arg)
        {
            if (GetFormatCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetFormatCompleted(this, new GetFormatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
