/*
 * Declares the handler delegate signature for marker paint events.
 */
using DraveTor.BusinessObjects;
using DraveTor.Sentient;

namespace DraveTor.UI.Classes
{
    public delegate void MarkerPaintHandler(object Sender, MarkerPaintEventArgs e);
}
