namespace JalleNex.ir.valdalor.product
{
    /// <summary>
    /// Handles the end of WebService.GetCommentsAsync. The args carry the result, or the error if
    /// the call failed.
    /// </summary>
    public delegate void GetCommentsCompletedEventHandler(object sender, GetCommentsCompletedEventArgs e);
}
