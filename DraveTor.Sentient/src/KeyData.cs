using System;
using System.Windows.Forms;

namespace DraveTor.Sentient
{
    /// <summary>
    /// Marked serializable so key input can be sent as data. The parameterless constructor leaves
    /// the flags false, the arrays null and KeyValue 0.
    /// </summary>
    [Serializable]
    public class KeyData
    {
        public bool Alt { get; }
        public bool Control { get; }
        public Keys[] KeyCodes { get; }
        public int KeyValue { get; }
        public Keys[] Modifiers { get; }
        public bool Shift { get; }

        public KeyData()
        { }

        public KeyData(KeyEventArgs KeyEventArgs)
        {
            Alt = KeyEventArgs.Alt;
            Control = KeyEventArgs.Control;
            // A single key and its modifiers are wrapped in one-element arrays.
            KeyCodes = new Keys[] { KeyEventArgs.KeyCode };
            KeyValue = KeyEventArgs.KeyValue;
            Modifiers = new Keys[] { KeyEventArgs.Modifiers };
            Shift = KeyEventArgs.Shift;
        }

        public KeyData(KeyEventArgs KeyEventArgs, Keys[] KeyCodes, Keys[] Modifiers)
        {
            Alt = KeyEventArgs.Alt;
            Control = KeyEventArgs.Control;
            // The arrays are stored as passed. A null array stays null.
            this.KeyCodes = KeyCodes;
            KeyValue = KeyEventArgs.KeyValue;
            this.Modifiers = Modifiers;
            Shift = KeyEventArgs.Shift;
        }
    }
}
