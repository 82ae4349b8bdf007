// Stand-in for NAudio.WinMM's WaveOut, which needs winmm.dll. It has no sound card behind it: it
// reads the provider at the pace of its format, as a device would consume it, and drops the audio.
using System;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveOut : IDisposable
    {
        private readonly SynchronizationContext syncContext = SynchronizationContext.Current;
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private IWaveProvider waveProvider;
        private Thread playbackThread;

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public void Init(IWaveProvider waveProvider)
        {
            this.waveProvider = waveProvider;
        }

        public void Play()
        {
            stopEvent.Reset();
            playbackThread = new Thread(PlaybackThread) { IsBackground = true };
            playbackThread.Start();
        }

        /// <summary>Returns once the provider is no longer read.</summary>
        public void Stop()
        {
            stopEvent.Set();
            playbackThread?.Join();
            playbackThread = null;
        }

        private void PlaybackThread()
        {
            Exception error = null;
            try
            {
                var format = waveProvider.WaveFormat;
                // 100 ms of audio a buffer, a whole number of frames.
                var buffer = new byte[format.AverageBytesPerSecond / 10 / format.BlockAlign * format.BlockAlign];
                while (waveProvider.Read(buffer, 0, buffer.Length) > 0 && !stopEvent.WaitOne(100))
                {
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            StoppedEvent.Raise(syncContext, args => PlaybackStopped?.Invoke(this, args), error);
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
