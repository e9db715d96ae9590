/*
 * Names the units a volume can be measured in; Unknown is the zero default.
 */
namespace DraveTor.Geometrics
{
    public enum EnumQuantityUnit
    {
        Unknown,
        Litres,
        Gallons
    }
}
