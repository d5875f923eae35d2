// Stand-in for the obfuscator's string table (Resources2.StringTable), whose data is not in
// the source. It decodes nothing: each key comes back as "#" + key, a marker that can't pass
// for the hidden text or parse as a number.
namespace Resources2
{
    public static class StringTable
    {
        public static string Lookup(int key)
        {
            return "#" + key;
        }
    }
}
