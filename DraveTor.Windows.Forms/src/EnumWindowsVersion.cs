namespace DraveTor.Windows.Forms
{
    /// <summary>
    /// Windows releases in the order they came out, so that versions compare with &lt; and &gt;.
    /// </summary>
    public enum EnumWindowsVersion
    {
        Unknown,
        Windows_95,
        Windows_98,
        Windows_98_SE,
        Windows_ME,
        Windows_NT_3_51,
        Windows_NT_4_0,
        Windows_2000,
        Windows_XP,
        Windows_XP_64_Bit_Edition,
        Windows_Vista,
        Windows_7,
        Windows_8,
        Windows_8_1,
        Windows_10
    }
}
