namespace DraveTor.Geometrics
{
    /// <summary>
    /// Marker kind used to pick a map tooltip.
    /// </summary>
    public enum EnumTooltipType
    {
        Car,
        End,
        Poi,
        Start,
        // Other spellings; the marker moving along a trip is the vehicle.
        LiveMapper = Car,
        TripPoint = Car,
        TripEnd = End,
        POI = Poi,
        TripStart = Start
    }
}
