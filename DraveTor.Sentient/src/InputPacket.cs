using System;

namespace DraveTor.Sentient
{
    /// <summary>
    /// One queued input event for the remote side. Only the member matching the event is set; the
    /// others stay null.
    /// </summary>
    [Serializable]
    public class InputPacket
    {
        public KeyData OnKeyDown { get; set; }
        public KeyData OnKeyUp { get; set; }
        public MouseData OnMouseDoubleClick { get; set; }
        public MouseData OnMouseClick { get; set; }
        public MouseData OnMouseMove { get; set; }
        public MouseData OnMouseDown { get; set; }
        public MouseData OnMouseUp { get; set; }
    }

    /// <summary>
    /// The kind of input an InputReceivedEventArgs carries, one per InputPacket member.
    /// </summary>
    public enum EnumInputType
    {
        KeyDown,
        KeyUp,
        MouseDoubleClick,
        MouseClick,
        MouseMove,
        MouseDown,
        MouseUp
    }
}
