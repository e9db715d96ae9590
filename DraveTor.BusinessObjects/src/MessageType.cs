namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Values of Message.MessageType; a message of any other type is shown as plain text.
    /// </summary>
    public static class MessageType
    {
        public const int Html = 1;
    }
}
