/*
 * Event data that carries one pipe message, set once by the internal constructor and read through
 * the read-only Message property.
 */
using DraveTor.Utilities;

namespace DraveTor.UI
{
    public class PipeMessageEventArgs : System.EventArgs
    {
        private readonly Classes.PipeMessage _message;

        internal virtual Classes.PipeMessage Message => _message;

        internal PipeMessageEventArgs(Classes.PipeMessage Message)
        {
            _message = Message;
        }
    }
}
