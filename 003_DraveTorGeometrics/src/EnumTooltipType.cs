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
        Start
    }
}
