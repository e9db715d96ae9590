using System;
using System.Linq;

namespace DraveTor.Device
{
    public static class Extensions
    {
        /// <summary>
        /// Provide a safe way to raise an event handler.
        /// Since NULL is checked immediately before the call to the event,
        /// there will be no race condition.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="handler"></param>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public static void Raise<T>(this EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            // The local copy means a handler removed by another thread between the check and the
            // call cannot cause a null call.
            var Event = handler;

            if (Event != null)
            {
                Event(sender, args);
            }
        }

        /// <summary>
        /// Removes all $G...\r\n strings from the stream.
        /// </summary>
        public static byte[] CleanNMEA(this byte[] src)
        {
            // The output is never longer than the input, so a buffer the size of src is always
            // enough and is trimmed at the end.
            var dest = new byte[src.Length];

            int i = 0, j = 0;
            bool captureOK = false;

            for (; i < src.Length; i++)
            {
                // Search for '$' and the following character is 'G'... start of NMEA data
                if (i < src.Length - 1 && src[i] == 0x24 && src[i + 1] == 0x47) //$G
                {
                    captureOK = true;
                }

                // Search for <CR><LF>...end of NMEA data
                if (captureOK && i < src.Length - 1 && src[i] == 0x0d && src[i + 1] == 0x0a) //CR LF
                {
                    // Capture ends at the CR LF, so both the CR and the LF are dropped from the
                    // output. A line with no CR LF drops every byte up to the end of the
                    // input.
                    captureOK = false;
                    i++;
                    continue;
                }

                //Copy data outside of NMEA data over
                if (!captureOK)
                {
                    dest[j] = src[i];
                    j++;
                }
            }

            return dest.Take(j).ToArray();
        }

    }
}
