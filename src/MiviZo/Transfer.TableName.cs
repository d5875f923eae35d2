namespace MiviZo
{
    public partial class Transfer
    {
        /// <summary>
        /// The table transfers are kept in. It is const because the static SortItems initializer
        /// reads it.
        /// </summary>
        public const string TableName = "Transfers";
    }
}
