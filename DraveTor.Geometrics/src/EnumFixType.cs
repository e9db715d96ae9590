namespace DraveTor.Geometrics
{
    /// <summary>
    /// How complete a fix is, or a point of interest.
    /// </summary>
    public enum EnumFixType
    {
        Partial,
        Full,
        Poi,
        /// <summary>
        /// A point placed or computed rather than recorded, e.g. the ends of a distance measured on the map.
        /// </summary>
        Float,
        /// <summary>
        /// A point read from a BLE packet.
        /// </summary>
        FacSTest,
        // Other spellings: a short 8-byte delta record is partial, an 18-byte long record full;
        // ShortFix and Start are read by their callers as the point-of-interest mark.
        ShortFix = Poi,
        Walking = Partial,
        LongFix = Full,
        Driving = Full,
        GpsFix = Full,
        GPS = GpsFix,
        Start = Poi,
        PointOfInterest = Poi,
        PointOfInterestOld = Poi,
        Location = Poi
    }
}
