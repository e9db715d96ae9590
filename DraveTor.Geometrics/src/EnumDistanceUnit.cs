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
        Nautical_Miles,
        // Other spellings: System asks for the system's default unit; Meters is the metric unit.
        System = Unknown,
        Meters = Kilometers,
        METER = Meters
    }
}
