using System;
using System.Windows.Forms;

namespace DraveTor.Sentient
{
    /// <summary>
    /// Serializable mouse input. The parameterless constructor leaves Button as None and all
    /// numbers at 0.
    /// </summary>
    [Serializable]
    public class MouseData
    {
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public int X { get; }
        public int Y { get; }
        public int Delta { get; }

        public MouseData(MouseEventArgs MouseEventArg)
        {
            Button = MouseEventArg.Button;
            Clicks = MouseEventArg.Clicks;
            X = MouseEventArg.X;
            Y = MouseEventArg.Y;
            Delta = MouseEventArg.Delta;
        }

        public MouseData() { }
    }
}
