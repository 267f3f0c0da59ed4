// Stand-in for vvvv beta's VVVV.Utils streams (a host program's library, not served by any
// registry): the pin streams that beta hands to plug-ins, their readers and writers, cyclic
// reading and pooled buffers, and one in-memory stream of the kind beta hands in.
using System;
using System.Buffers;
using System.Runtime.CompilerServices;

namespace VVVV.Utils.Streams
{
    public interface IInStream
    {
        int Length { get; }
    }

    public interface IInStream<T> : IInStream
    {
        IStreamReader<T> GetReader();
    }

    public interface IOutStream
    {
        int Length { get; set; }
    }

    public interface IOutStream<T> : IOutStream
    {
        IStreamWriter<T> GetWriter();
    }

    public interface IStreamReader<T> : IDisposable
    {
        T Read();

        void Read(T[] buffer, int index, int length);
    }

    public interface IStreamWriter<T> : IDisposable
    {
        void Write(T value);

        void Write(T[] buffer, int index, int length);
    }

    public static class StreamUtils
    {
        public static IStreamReader<T> GetCyclicReader<T>(IInStream<T> stream) => new CyclicReader<T>(stream);

        // Reads on from the start again past the end; an empty stream gives default values.
        private sealed class CyclicReader<T> : IStreamReader<T>
        {
            private readonly IInStream<T> stream;
            private IStreamReader<T> reader;
            private int position;

            public CyclicReader(IInStream<T> stream)
            {
                this.stream = stream;
                reader = stream.GetReader();
            }

            public T Read()
            {
                if (stream.Length == 0)
                    return default;
                if (position == stream.Length)
                {
                    reader.Dispose();
                    reader = stream.GetReader();
                    position = 0;
                }
                position++;
                return reader.Read();
            }

            public void Read(T[] buffer, int index, int length)
            {
                for (var i = 0; i < length; i++)
                    buffer[index + i] = Read();
            }

            public void Dispose() => reader.Dispose();
        }
    }

    public static class MemoryPool<T>
    {
        public static T[] GetArray(int length) => ArrayPool<T>.Shared.Rent(length);

        public static void PutArray(T[] array) => ArrayPool<T>.Shared.Return(array, RuntimeHelpers.IsReferenceOrContainsReferences<T>());
    }

    // A pin's slices held in memory, written by one side and read by the other.
    public sealed class MemoryIOStream<T> : IInStream<T>, IOutStream<T>
    {
        private T[] items;

        public MemoryIOStream(params T[] items) => this.items = items;

        public int Length
        {
            get => items.Length;
            set => Array.Resize(ref items, value);
        }

        public IStreamReader<T> GetReader() => new Cursor(this);

        public IStreamWriter<T> GetWriter() => new Cursor(this);

        private sealed class Cursor : IStreamReader<T>, IStreamWriter<T>
        {
            private readonly MemoryIOStream<T> stream;
            private int position;

            public Cursor(MemoryIOStream<T> stream) => this.stream = stream;

            public T Read() => stream.items[position++];

            public void Read(T[] buffer, int index, int length)
            {
                Array.Copy(stream.items, position, buffer, index, length);
                position += length;
            }

            public void Write(T value) => stream.items[position++] = value;

            public void Write(T[] buffer, int index, int length)
            {
                Array.Copy(buffer, index, stream.items, position, length);
                position += length;
            }

            public void Dispose()
            {
            }
        }
    }
}
