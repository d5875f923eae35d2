/*
 * The value kinds a DBQueryField can declare, from Ignore to Now.
 */
namespace ValdaLor.Code
{
    public enum DBDataType
    {
        Ignore,
        String,
        StringTrim,
        Integer,
        Double,
        Date,
        Boolean,
        DateTime,
        Now
    }
}
