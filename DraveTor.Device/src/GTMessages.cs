using System;

namespace DraveTor.Device
{
    /// <summary>
    /// Message ids of the binary protocol spoken with the GT730 (SkyTraq frames: A0 A1, length, payload, XOR, 0D 0A).
    /// </summary>
    public static class GTMessages
    {
        // Host to device
        public const byte SYSTEM_RESTART = 0x01;
        public const byte QUERY_SOFTWARE_VERSION = 0x02;
        public const byte SET_FACTORY_DEFAULTS = 0x04;
        public const byte CONFIGURE_SERIAL_PORT = 0x05;
        public const byte CONFIGURE_OUTPUT_TYPE = 0x09;
        public const byte QUERY_LOG_STATUS = 0x17;
        public const byte CONFIGURE_LOG = 0x18;
        public const byte CLEAR_LOG = 0x19;
        public const byte READ_LOG_SECTOR = 0x1B;
        public const byte QUERY_AGPS_STATUS = 0x34;
        public const byte SEND_AGPS_DATA = 0x35;

        // Device to host
        public const byte SOFTWARE_VERSION = 0x80;
        public const byte ACK = 0x83;
        public const byte NACK = 0x84;
        public const byte LOG_STATUS = 0x94;

        // The ids below are not documented anywhere: the AGPS status reply and the GT730 maker's own
        // login, password and user data commands. They are the protocol this code and its stand-in
        // (stubs/GT730) share; a real GT730 may use other ids. Strings travel as a length byte and ASCII.
        public const byte AGPS_STATUS = 0xB4;
        public const byte LOGIN = 0x71;
        public const byte LOGOUT = 0x72;
        public const byte CLEAR_PASSWORD = 0x73;
        public const byte CHANGE_PASSWORD = 0x74;
        public const byte SET_USER_DATA = 0x75;
        public const byte QUERY_USER_DATA = 0x76;
        public const byte USER_DATA = 0xF6;

        /// <summary>
        /// Hexadecimal text of the bytes, two upper case digits a byte with no separators.
        /// </summary>
        public static string ByteToHex(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
