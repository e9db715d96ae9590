/*
 * Declares handler delegate signatures for point-moved and vehicle-selected events.
 */
namespace DraveTor.UI.Controls
{
    public delegate void PointMovedEventHandler(object sender, PointMovedEventArgs e);
    public delegate void VehicleSelectedHandler(object Sender, VehicleSelectedEventArgs e);
}
