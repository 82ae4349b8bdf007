// Replacement for NAudio.Lame, which NuGet doesn't serve here: it encodes through Debian's LAME
// library (libmp3lame0) at a constant bit rate.
using System;
using System.IO;
using System.Runtime.InteropServices;
using NAudio.Wave;

namespace NAudio.Lame
{
    /// <summary>Only the type: no tag is written.</summary>
    public class ID3TagData
    {
    }

    public class LameMP3FileWriter : Stream
    {
        private const string LameLibrary = "libmp3lame.so.0";
        private readonly FileStream outStream;
        private readonly WaveFormat format;
        private IntPtr lame;
        private byte[] mp3Buffer = new byte[7200];

        public LameMP3FileWriter(string outFileName, WaveFormat format, int bitRate, ID3TagData id3)
        {
            bool pcm16 = format.Encoding == WaveFormatEncoding.Pcm && format.BitsPerSample == 16;
            bool float32 = format.Encoding == WaveFormatEncoding.IeeeFloat && format.BitsPerSample == 32;
            if (!(pcm16 || float32) || format.Channels > 2)
                throw new ArgumentException("Only 16-bit PCM or 32-bit IEEE float, mono or stereo, can be encoded to MP3: not " + format, nameof(format));
            this.format = format;
            lame = lame_init();
            lame_set_in_samplerate(lame, format.SampleRate);
            lame_set_num_channels(lame, format.Channels);
            lame_set_brate(lame, bitRate);
            lame_set_bWriteVbrTag(lame, 0);
            if (lame_init_params(lame) < 0)
            {
                lame_close(lame);
                throw new ArgumentException(string.Format("LAME can't encode {0} at {1} kbit/s", format, bitRate));
            }
            outStream = new FileStream(outFileName, FileMode.Create, FileAccess.Write);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            int bytesPerSample = format.BitsPerSample / 8;
            int frames = count / format.BlockAlign;
            var left = new float[frames];
            var right = new float[frames];
            for (int i = 0; i < frames; i++)
            {
                for (int channel = 0; channel < format.Channels; channel++)
                {
                    int at = offset + i * format.BlockAlign + channel * bytesPerSample;
                    float sample = bytesPerSample == 2 ? BitConverter.ToInt16(buffer, at) / 32768f : BitConverter.ToSingle(buffer, at);
                    (channel == 0 ? left : right)[i] = sample;
                }
            }
            int needed = frames * 5 / 4 + 7200;
            if (mp3Buffer.Length < needed)
                mp3Buffer = new byte[needed];
            int written = lame_encode_buffer_ieee_float(lame, left, right, frames, mp3Buffer, mp3Buffer.Length);
            if (written < 0)
                throw new IOException("LAME failed to encode, error " + written);
            outStream.Write(mp3Buffer, 0, written);
        }

        public override void Flush()
        {
            outStream.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (lame != IntPtr.Zero)
            {
                int written = lame_encode_flush(lame, mp3Buffer, mp3Buffer.Length);
                if (written > 0)
                    outStream.Write(mp3Buffer, 0, written);
                lame_close(lame);
                lame = IntPtr.Zero;
                outStream.Dispose();
            }
            base.Dispose(disposing);
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();

        [DllImport(LameLibrary)] private static extern IntPtr lame_init();
        [DllImport(LameLibrary)] private static extern int lame_set_in_samplerate(IntPtr lame, int rate);
        [DllImport(LameLibrary)] private static extern int lame_set_num_channels(IntPtr lame, int channels);
        [DllImport(LameLibrary)] private static extern int lame_set_brate(IntPtr lame, int kbps);
        [DllImport(LameLibrary)] private static extern int lame_set_bWriteVbrTag(IntPtr lame, int write);
        [DllImport(LameLibrary)] private static extern int lame_init_params(IntPtr lame);
        [DllImport(LameLibrary)] private static extern int lame_encode_buffer_ieee_float(IntPtr lame, float[] left, float[] right, int frames, byte[] mp3Buffer, int mp3BufferSize);
        [DllImport(LameLibrary)] private static extern int lame_encode_flush(IntPtr lame, byte[] mp3Buffer, int mp3BufferSize);
        [DllImport(LameLibrary)] private static extern int lame_close(IntPtr lame);
    }
}
