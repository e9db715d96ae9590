namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// The built-in trip types, whose values are their TripTypeId (see TripType.IdBusiness and
    /// TripType.IdPersonal).
    /// </summary>
    public enum TripTypes
    {
        Business = 1,
        Private = 2
    }
}
