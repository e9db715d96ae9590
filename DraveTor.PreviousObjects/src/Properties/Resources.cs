// Placeholder for the generated resource class of the first commit, whose .resx held the Windows
// embedded Firebird 2.x runtime (fbembed.dll and its companions). Those binaries cannot be had
// here, so every member is an empty array; on Linux the engine comes from Debian's
// firebird3.0-server-core through libfbclient2 instead.
namespace DraveTor.PreviousObjects.Properties
{
    /// <summary>
    /// The runtime files DataHandler.ConnectionCheck writes out, all empty here.
    /// </summary>
    internal static class Resources
    {
        internal static byte[] fbembed => new byte[0];
        internal static byte[] fbtrace => new byte[0];
        internal static byte[] firebird => new byte[0];
        internal static byte[] firebird1 => new byte[0];
        internal static byte[] ib_util => new byte[0];
        internal static byte[] icudt30 => new byte[0];
        internal static byte[] icuin30 => new byte[0];
        internal static byte[] icuuc30 => new byte[0];
    }
}
