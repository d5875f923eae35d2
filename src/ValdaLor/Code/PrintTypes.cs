/*
 * Three print formats: A4, A5 and thermal.
 */
namespace ValdaLor.Code
{
    public enum PrintTypes
    {
        A4,
        A5,
        Thermal
    }
}
