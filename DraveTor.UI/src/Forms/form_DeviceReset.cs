using DraveTor.Device;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// The reset screen is form_DeviceClear ("Reset Device"), under the name its caller uses.
    /// </summary>
    public class form_DeviceReset : form_DeviceClear
    {
        public form_DeviceReset(GT730New Stick)
            : base(Stick)
        {
        }
    }
}
