namespace JalleNex.ir.valdalor.product
{
    /// <summary>
    /// Handles the end of WebService.ForgotSoftwarePasswordAsync. The args carry the result, or the
    /// error if the call failed.
    /// </summary>
    public delegate void ForgotSoftwarePasswordCompletedEventHandler(object sender, ForgotSoftwarePasswordCompletedEventArgs e);
}
