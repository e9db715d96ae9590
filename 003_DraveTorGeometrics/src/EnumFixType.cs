namespace DraveTor.Geometrics
{
    /// <summary>
    /// How complete a fix is, or a point of interest.
    /// </summary>
    public enum EnumFixType
    {
        Partial,
        Full,
        Poi
    }
}
