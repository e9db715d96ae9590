namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Kind of online resource; 0 means not known.
    /// </summary>
    public enum EnumOnlineResourceType
    {
        Unknown = 0,
        Video = 1,
    }
}
