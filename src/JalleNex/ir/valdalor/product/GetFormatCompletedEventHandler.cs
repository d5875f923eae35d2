namespace JalleNex.ir.valdalor.product
{
    /// <summary>
    /// Handles the end of WebService.GetFormatAsync. The args carry the result, or the error if the
    /// call failed.
    /// </summary>
    public delegate void GetFormatCompletedEventHandler(object sender, GetFormatCompletedEventArgs e);
}
