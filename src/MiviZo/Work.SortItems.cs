/*
 * Holds the fixed list of sort choices offered for Work records. Each choice pairs two strings
 * looked up from Resources2.StringTable with a flag.
 */
using System.Data.OleDb;
using ValdaLor.Forms;
using ValdaLor.Code;
namespace MiviZo
{
    partial class Work
    {
        /// <summary>
        /// There are nine entries in a fixed order. Every entry passes true as its third argument
        /// except the first, which passes false. The strings are looked up when the static array is
        /// first initialised, and all callers share that one array. The array is public and its
        /// elements are writable, so a caller could replace an entry for everyone.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[]
        {
            new SortItem(Resources2.StringTable.Lookup(-1153347414 ^ -1152856150), Resources2.StringTable.Lookup(1924645028 << 4 ^ 729800274), false),
            new SortItem(Resources2.StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -223298811), Resources2.StringTable.Lookup(-846484689 ^ -846695829), true),
            new SortItem(Resources2.StringTable.Lookup(106917611 ^ 106349905), Resources2.StringTable.Lookup(-1737614412 ^ -1737634382), true),
            new SortItem(Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158905193), Resources2.StringTable.Lookup(1205282887 << 6 ^ -171326704), true),
            new SortItem(Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392736125), Resources2.StringTable.Lookup(-2069325192 ^ -2069149326), true),
            new SortItem(Resources2.StringTable.Lookup(-1693002687 ^ -1692448225), Resources2.StringTable.Lookup(106917611 ^ 106740607), true),
            new SortItem(Resources2.StringTable.Lookup(1275228544 << 4 ^ -1070692748), Resources2.StringTable.Lookup(929713610 ^ 929995200), true),
            new SortItem(Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -422763634), Resources2.StringTable.Lookup(-1737614412 ^ -1738033200), true),
            new SortItem(Resources2.StringTable.Lookup(-428451128 ^ -427834286), Resources2.StringTable.Lookup(-428451128 ^ -427822484), true)
        };
    }
}
