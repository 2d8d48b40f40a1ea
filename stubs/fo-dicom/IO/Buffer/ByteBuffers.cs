// Stand-in for fo-dicom's byte buffers, written for this program: values and fragments as byte
// arrays, an even-length view, and a concatenation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dicom.IO.Buffer
{
    public interface IByteBuffer
    {
        byte[] Data { get; }

        long Size { get; }
    }

    public sealed class MemoryByteBuffer : IByteBuffer
    {
        public MemoryByteBuffer(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }

        public long Size => Data.Length;
    }

    /// <summary>
    /// The buffer with no bytes.
    /// </summary>
    public sealed class EmptyBuffer : IByteBuffer
    {
        public static readonly IByteBuffer Value = new EmptyBuffer();

        private EmptyBuffer()
        {
        }

        public byte[] Data { get; } = new byte[0];

        public long Size => 0;
    }

    /// <summary>
    /// A buffer of odd length followed by one zero byte.
    /// </summary>
    public sealed class EvenLengthBuffer : IByteBuffer
    {
        private readonly IByteBuffer buffer;

        private EvenLengthBuffer(IByteBuffer buffer)
        {
            this.buffer = buffer;
        }

        /// <summary>
        /// The buffer itself when its length is even, else the buffer padded with a zero.
        /// </summary>
        public static IByteBuffer Create(IByteBuffer buffer) => buffer.Size % 2 == 0 ? buffer : new EvenLengthBuffer(buffer);

        public byte[] Data
        {
            get
            {
                var data = new byte[Size];
                Array.Copy(buffer.Data, data, buffer.Size);
                return data;
            }
        }

        public long Size => buffer.Size + 1;
    }

    /// <summary>
    /// The buffers one after the other; Data concatenates them each time it is read.
    /// </summary>
    public sealed class CompositeByteBuffer : IByteBuffer
    {
        private readonly List<IByteBuffer> buffers;

        public CompositeByteBuffer(IEnumerable<IByteBuffer> buffers)
        {
            this.buffers = buffers.ToList();
        }

        public byte[] Data
        {
            get
            {
                var data = new byte[Size];
                long offset = 0;
                foreach (IByteBuffer buffer in buffers)
                {
                    Array.Copy(buffer.Data, 0, data, offset, buffer.Size);
                    offset += buffer.Size;
                }
                return data;
            }
        }

        public long Size => buffers.Sum(b => b.Size);
    }
}
