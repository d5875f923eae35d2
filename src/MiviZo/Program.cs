namespace MiviZo
{
    public static class Program
    {
        /// <summary>
        /// The OLE DB provider of the program's database files.
        /// </summary>
        public static string SqlServer = "Microsoft.Jet.OLEDB.4.0";
    }
}
