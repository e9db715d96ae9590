/*
 * A WebClient whose requests get an Int32.MaxValue millisecond timeout, about 24.8 days.
 */
using System;
using System.Net;

namespace DraveTor.UI.Classes
{
    public class WebClientEx : WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest w = base.GetWebRequest(uri);
            w.Timeout = Int32.MaxValue;
            return w;
        }
    }
}
