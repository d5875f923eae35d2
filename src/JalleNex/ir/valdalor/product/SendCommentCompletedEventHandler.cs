namespace JalleNex.ir.valdalor.product
{
    /// <summary>
    /// Handles the end of WebService.SendCommentAsync. The args carry the result, or the error if
    /// the call failed.
    /// </summary>
    public delegate void SendCommentCompletedEventHandler(object sender, SendCommentCompletedEventArgs e);
}
