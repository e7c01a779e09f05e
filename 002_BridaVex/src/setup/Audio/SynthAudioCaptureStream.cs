using System.IO;

namespace BridaVex.setup.Audio
{
    /// <summary>
    /// In-memory write-only stream for capturing synthesized audio. The caller extracts the captured
    /// bytes with GetBuffer().
    /// </summary>
    public class SynthAudioCaptureStream : Stream
    {
        private readonly MemoryStream buffer = new MemoryStream();

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;

        /// <summary>
        /// Total bytes captured so far.
        /// </summary>
        public override long Length => buffer.Length;
        /// <summary>
        /// Position passes through to the inner buffer even though CanSeek is false, so setting it
        /// moves where the next Write lands.
        /// </summary>
        public override long Position { get => buffer.Position; set => buffer.Position = value; }

        /// <summary>
        /// Writes go straight into the MemoryStream, so there is nothing to flush.
        /// </summary>
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) => 0;
        public override long Seek(long offset, SeekOrigin origin) => 0;
        public override void SetLength(long value) { }

        public override void Write(byte[] data, int offset, int count)
        {
            buffer.Write(data, offset, count);
        }

        /// <summary>
        /// Returns a copy of all captured bytes.
        /// </summary>
        public byte[] GetBuffer()
        {
            // ToArray returns exactly Length bytes. MemoryStream.GetBuffer would also return the
            // unused capacity.
            return buffer.ToArray();
        }
    }
}
