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

    /// <summary>
    /// EnumOnlineResourceType values as the int kept in OnlineResource.ResourceType. The embedded
    /// help resources are the videos of the online video menu.
    /// </summary>
    public static class OnlineResourceType
    {
        public const int EmbeddedHelp = (int)EnumOnlineResourceType.Video;
    }
}
