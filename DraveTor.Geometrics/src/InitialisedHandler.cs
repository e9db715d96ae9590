using System;

namespace DraveTor.Geometrics
{
    /// <summary>
    /// Handler signature for Geometry.Initialised.
    /// </summary>
    public delegate void InitialisedHandler(EventArgs e);
}
