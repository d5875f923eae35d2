namespace JalleNex.ir.valdalor.product
{
    /// <summary>
    /// Handles the end of WebService.AddCommentAsync. The args carry the result, or the error if
    /// the call failed.
    /// </summary>
    public delegate void AddCommentCompletedEventHandler(object sender, AddCommentCompletedEventArgs e);
}
