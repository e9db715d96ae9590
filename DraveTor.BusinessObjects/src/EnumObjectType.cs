/*
 * Object kinds: Table is 1, View is 2, zero is Unknown.
 */
namespace DraveTor.BusinessObjects
{
    public enum EnumObjectType
    {
        Unknown = 0,
        Table = 1,
        View = 2
    }
}
