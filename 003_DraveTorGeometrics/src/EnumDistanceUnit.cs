namespace DraveTor.Geometrics
{
    /// <summary>
    /// Distance unit for logbook figures; Unknown is the default value.
    /// </summary>
    public enum EnumDistanceUnit
    {
        Unknown,
        Kilometers,
        Miles,
        Nautical_Miles
    }
}
