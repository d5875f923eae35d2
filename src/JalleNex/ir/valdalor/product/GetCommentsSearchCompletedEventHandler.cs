namespace JalleNex.ir.valdalor.product
{
    /// <summary>
    /// Handles the end of WebService.GetCommentsSearchAsync. The args carry the result, or the
    /// error if the call failed.
    /// </summary>
    public delegate void GetCommentsSearchCompletedEventHandler(object sender, GetCommentsSearchCompletedEventArgs e);
}
