using System.Threading;

namespace PersonPresenceMaintenance
{
    internal partial class AttendanceBatch : App.Database.DatabaseHelper
    {
        /// <summary>
        /// The start's web-service step: a first call to the maker's service, the backup service
        /// when the primary can't be reached, so the connection is open before the user needs it
        /// (support comments, forgot password). It runs on a background thread and the start does
        /// not wait for it; a service that can't be reached changes nothing.
        /// </summary>
        public static void ConnectToWebService()
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    new JalleNex.ir.valdalor.product.WebService().GetComments(Licensing2.ApiCredentials.ProductName);
                }
                catch
                {
                    try
                    {
                        new JalleNex.ir.valdalors.WebService().GetComments(Licensing2.ApiCredentials.ProductName);
                    }
                    catch
                    {
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
