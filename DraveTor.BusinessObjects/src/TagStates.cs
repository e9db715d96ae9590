namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Where the place name at a trip's start or end stands, as kept in the int columns
    /// Trip.StartTagState and Trip.EndTagState, hence constants rather than an enum. The classes
    /// below and EnumStartTagState and EnumEndTagState in Sentry are other names for it.
    /// </summary>
    public class TagStates
    {
        /// <summary>
        /// No place name yet; the place tagging may fill it in.
        /// </summary>
        public const int NotSet = 0;
        public const int A_NoTagExists = NotSet;

        /// <summary>
        /// A place name was applied by a rule, the place tagging or the import.
        /// </summary>
        public const int TagSet = 1;

        /// <summary>
        /// The user marked the trip by hand, so its place names stay as they are.
        /// </summary>
        public const int Permanent = 2;

        protected TagStates()
        {
        }
    }

    public sealed class EnumTagState : TagStates
    {
    }

    public sealed class EnumStartTagStates : TagStates
    {
    }

    public sealed class EnumEndTagStates : TagStates
    {
    }
}

namespace DraveTor.BusinessObjects.Sentry
{
    public sealed class EnumStartTagState : TagStates
    {
    }

    public sealed class EnumEndTagState : TagStates
    {
    }
}
