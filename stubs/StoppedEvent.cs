// Part of the stand-in devices (CoreAudio.cs, WaveOut.cs).
using System;
using System.Threading;

namespace NAudio.Wave
{
    internal static class StoppedEvent
    {
        /// <summary>
        /// Raises a device's stopped event through the context captured when the device was made,
        /// or on the device's own thread where there was none.
        /// </summary>
        internal static void Raise(SynchronizationContext context, Action<StoppedEventArgs> raise, Exception error)
        {
            var args = new StoppedEventArgs(error);
            if (context == null)
                raise(args);
            else
                context.Post(s => raise(args), null);
        }
    }
}
