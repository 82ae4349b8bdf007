// Stand-in for NAudio.Wasapi's Core Audio classes, which need Windows COM. It offers two capture
// endpoints that hand a steady tone, at the endpoint's volume, in the format asked for.
using System;
using System.Collections.Generic;
using System.Threading;
using NAudio.Wave;

namespace NAudio.CoreAudioApi
{
    /// <summary>
    /// Render is never returned by the stub's enumeration.
    /// </summary>
    public enum DataFlow { Render, Capture }

    public enum DeviceState { Active = 1 }

    public enum Role { Console }

    public enum AudioClientShareMode { Shared, Exclusive }

    public class MMDeviceEnumerator
    {
        private readonly MMDevice[] captureEndpoints =
        {
            new MMDevice("{0.0.1.00000000}.{line-in}", "Line In (Stand-in Audio)", WaveFormat.CreateIeeeFloatWaveFormat(48000, 1), 0.5f),
            new MMDevice("{0.0.1.00000000}.{microphone}", "Microphone (Stand-in Audio)", WaveFormat.CreateIeeeFloatWaveFormat(44100, 2), 0.8f)
        };

        /// <summary>Both stand-in endpoints are active capture endpoints; there is no render one.</summary>
        public IEnumerable<MMDevice> EnumerateAudioEndPoints(DataFlow dataFlow, DeviceState dwStateMask)
        {
            // The state mask is ignored and Render gives an empty list, whereas NAudio's
            // enumerator asks Windows for the endpoints that match both the flow and the state.
            return dataFlow == DataFlow.Capture ? captureEndpoints : new MMDevice[0];
        }

        /// <summary>The microphone is the default capture endpoint for every role.</summary>
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role)
        {
            // Both arguments are ignored here, whereas NAudio asks Windows for the default
            // endpoint of that flow and role.
            return captureEndpoints[1];
        }
    }

    public class MMDevice
    {
        internal MMDevice(string id, string friendlyName, WaveFormat mixFormat, float volume)
        {
            ID = id;
            FriendlyName = friendlyName;
            MixFormat = mixFormat;
            AudioEndpointVolume = new AudioEndpointVolume { MasterVolumeLevelScalar = volume };
        }

        public string ID { get; }
        public string FriendlyName { get; }
        internal WaveFormat MixFormat { get; }
        public AudioEndpointVolume AudioEndpointVolume { get; }
        public AudioMeterInformation AudioMeterInformation { get; } = new AudioMeterInformation();
    }

    public class AudioEndpointVolume
    {
        /// <summary>
        /// This is a plain stored value in the stub, whereas in NAudio setting it changes the
        /// endpoint's volume in Windows.
        /// </summary>
        public float MasterVolumeLevelScalar { get; set; }
    }

    public class AudioMeterInformation
    {
        /// <summary>The peak of the latest captured buffer, from 0 to 1.</summary>
        public float MasterPeakValue { get; internal set; }
    }

    public class WasapiCapture : IWaveIn
    {
        private const int ToneHz = 440;
        private readonly MMDevice device;
        private readonly SynchronizationContext syncContext = SynchronizationContext.Current;
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread captureThread;

        public WasapiCapture(MMDevice captureDevice)
        {
            device = captureDevice;
            WaveFormat = captureDevice.MixFormat;
        }

        /// <summary>
        /// This is stored but never read here, whereas NAudio uses it when it initialises the audio
        /// client.
        /// </summary>
        public AudioClientShareMode ShareMode { get; set; }
        public WaveFormat WaveFormat { get; set; }
        public event EventHandler<WaveInEventArgs> DataAvailable;
        public event EventHandler<StoppedEventArgs> RecordingStopped;

        public void StartRecording()
        {
            var format = WaveFormat;
            bool supported = format.Encoding == WaveFormatEncoding.IeeeFloat ? format.BitsPerSample == 32
                : format.Encoding == WaveFormatEncoding.Pcm && Array.IndexOf(new[] { 8, 16, 24, 32 }, format.BitsPerSample) >= 0;
            if (!supported || format.SampleRate <= 0 || format.Channels <= 0)
                throw new ArgumentException("The device does not support the format " + format);
            stopEvent.Reset();
            captureThread = new Thread(() => CaptureThread(format)) { IsBackground = true };
            captureThread.Start();
        }

        public void StopRecording()
        {
            stopEvent.Set();
        }

        private void CaptureThread(WaveFormat format)
        {
            Exception error = null;
            try
            {
                int frames = format.SampleRate / 10;
                var buffer = new byte[frames * format.BlockAlign];
                long frameNumber = 0;
                while (!stopEvent.WaitOne(100))
                {
                    float volume = device.AudioEndpointVolume.MasterVolumeLevelScalar;
                    double peak = 0;
                    for (int i = 0; i < frames; i++, frameNumber++)
                    {
                        double sample = volume * Math.Sin(2 * Math.PI * ToneHz * frameNumber / format.SampleRate);
                        peak = Math.Max(peak, Math.Abs(sample));
                        for (int channel = 0; channel < format.Channels; channel++)
                            WriteSample(buffer, (i * format.Channels + channel) * format.BitsPerSample / 8, sample, format);
                    }
                    device.AudioMeterInformation.MasterPeakValue = (float)peak;
                    DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, buffer.Length));
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            StoppedEvent.Raise(syncContext, args => RecordingStopped?.Invoke(this, args), error);
        }

        private static void WriteSample(byte[] buffer, int offset, double sample, WaveFormat format)
        {
            if (format.Encoding == WaveFormatEncoding.IeeeFloat)
            {
                BitConverter.GetBytes((float)sample).CopyTo(buffer, offset);
                return;
            }
            long value = (long)(sample * ((1L << (format.BitsPerSample - 1)) - 1));
            if (format.BitsPerSample == 8)
                value += 128;
            for (int b = 0; b < format.BitsPerSample / 8; b++)
                buffer[offset + b] = (byte)(value >> (8 * b));
        }

        public void Dispose()
        {
            StopRecording();
            captureThread?.Join();
        }
    }
}
