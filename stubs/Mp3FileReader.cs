// Replacement for NAudio's Mp3FileReader, which decodes through Windows ACM: this one decodes with
// NLayer to 32-bit IEEE float.
using NLayer;

namespace NAudio.Wave
{
    public class Mp3FileReader : WaveStream
    {
        private readonly MpegFile mpegFile;

        public Mp3FileReader(string mp3FileName)
        {
            mpegFile = new MpegFile(mp3FileName);
            WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(mpegFile.SampleRate, mpegFile.Channels);
        }

        public override WaveFormat WaveFormat { get; }

        /// <summary>In bytes of decoded float samples, as NLayer counts them.</summary>
        public override long Length => mpegFile.Length;

        public override long Position
        {
            get => mpegFile.Position;
            set => mpegFile.Position = value;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return mpegFile.ReadSamples(buffer, offset, count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                mpegFile.Dispose();
            base.Dispose(disposing);
        }
    }
}
