// Stand-in for VL.CoreLib, vvvv's VL core library (not served by any registry).
// Own code, written from how src/ calls it: immutable spreads and their nodes, the lifetime
// manager of loop regions, conversions, text, vector and colour nodes, and the library initializers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Core.CompilerServices;

namespace VL.Lib.Collections
{
    public sealed class Spread<T> : IReadOnlyList<T>
    {
        internal static readonly Spread<T> Empty = new Spread<T>(Array.Empty<T>());

        private readonly T[] items;

        internal Spread(T[] items) => this.items = items;

        public int Count => items.Length;

        public T this[int index] => items[index];

        internal ReadOnlySpan<T> AsSpan() => items;

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class Spread
    {
        public static class SpreadGenerators
        {
            public static Spread<T> Repeat<T>(T value, int count) => new Spread<T>(Enumerable.Repeat(value, count).ToArray());
        }
    }

    public static class SpreadNodes
    {
        public static Spread<T> Add<T>(Spread<T> input, T item) => new Spread<T>(input.Append(item).ToArray());

        /// <summary>
        /// An index past the end throws here, whereas VL's GetSlice wraps the index around the
        /// spread's count.
        /// </summary>
        public static T GetSlice<T>(Spread<T> input, T defaultValue, int index) => input.Count == 0 ? defaultValue : input[index];
    }
}

namespace _VL_Collections_.Collections.Spread
{
    public static class _Operations_
    {
        public static global::VL.Lib.Collections.Spread<T> CreateDefault<T>() => global::VL.Lib.Collections.Spread<T>.Empty;

        public static global::VL.Lib.Collections.Spread<T> Concat<T>(global::VL.Lib.Collections.Spread<IEnumerable<T>> input) =>
            new global::VL.Lib.Collections.Spread<T>(input.SelectMany(x => x).ToArray());

        // The pins of a Cons node are already collected into the spread by a builder.
        public static global::VL.Lib.Collections.Spread<T> Cons<T>(global::VL.Lib.Collections.Spread<T> input) => input;
    }
}

namespace VL.Lib.Runtime
{
    // Keeps the states of a loop region's iterations from one evaluation to the next.
    public sealed class ImmutableLifetimeManager<T> : IDisposable
    {
        public static readonly ImmutableLifetimeManager<T> Default = new ImmutableLifetimeManager<T>(Array.Empty<T>());

        private readonly T[] states;

        private ImmutableLifetimeManager(T[] states) => this.states = states;

        public Iterator GetIterator() => new Iterator(states);

        public void Dispose()
        {
            foreach (var state in states)
                CompilationHelper.SafeDispose(state);
        }

        public sealed class Iterator
        {
            private readonly T[] previous;
            private readonly List<T> visited = new List<T>();

            internal Iterator(T[] previous) => this.previous = previous;

            public bool MoveNext(out T state)
            {
                if (visited.Count < previous.Length)
                {
                    state = previous[visited.Count];
                    visited.Add(state);
                    return true;
                }
                state = default;
                return false;
            }

            public void Add(T state) => visited.Add(state);

            public void Update(T state) => visited[visited.Count - 1] = state;

            public ImmutableLifetimeManager<T> Commit()
            {
                for (var i = visited.Count; i < previous.Length; i++)
                    CompilationHelper.SafeDispose(previous[i]);
                return new ImmutableLifetimeManager<T>(visited.ToArray());
            }
        }
    }
}

namespace VL.Lib.Primitive
{
    public static class IntegerConversions
    {
        public static byte ToByte(int input) => unchecked((byte)input);

        // Rounds to the nearest whole number, as the patch's own C# (Math.Round) does, then wraps as above.
        public static byte ToByte(float input) => ToByte((int)MathF.Round(input));
    }

    public static class StringExtensions
    {
        public static string FromBytes(IEnumerable<byte> input, VL.Lib.Text.Encodings encoding) =>
            encoding == VL.Lib.Text.Encodings.UTF8 ? Encoding.UTF8.GetString(input.ToArray()) : throw new ArgumentOutOfRangeException(nameof(encoding));
    }
}

namespace VL.Lib.Text
{
    public enum Encodings
    {
        UTF8,
    }
}

namespace VL.Lib.Mathematics
{
    public static class Vector3Nodes
    {
        public static void Vector(ref Vector3 input, out float x, out float y, out float z)
        {
            x = input.X;
            y = input.Y;
            z = input.Z;
        }

        public static void Scale(ref Vector3 input, out Vector3 result, float scale) => result = input * scale;
    }
}

namespace VL.Lib.Color
{
    public static class ColorNodes
    {
        public static Color4 Join(float red, float green, float blue, float alpha) => new Color4(red, green, blue, alpha);
    }
}

namespace _CoreLibBasics_.Color.RGBA
{
    public static class _Operations_
    {
        public static Color4 CreateDefault() => new Color4(0, 0, 0, 1);
    }
}

namespace _CoreLibBasics_._3D.Vector3
{
    public static class _Operations_
    {
        public static global::Stride.Core.Mathematics.Vector3 CreateDefault() => global::Stride.Core.Mathematics.Vector3.Zero;
    }
}

namespace _VL_CoreLib_
{
    // VL.CoreLib's own initializer: the stand-in has nothing to register.
    public sealed class LMFQrbYrtQvO4pn4vSywS3Initializer : AssemblyInitializer<LMFQrbYrtQvO4pn4vSywS3Initializer>
    {
        protected override void RegisterServices(IVLFactory factory)
        {
        }
    }
}

namespace _VL_CoreLib_VVVV_
{
    // VL.CoreLib.VVVV's initializer: the stand-in has nothing to register.
    public sealed class GLM1d2Y2hD2MHwjLKXZpSRInitializer : AssemblyInitializer<GLM1d2Y2hD2MHwjLKXZpSRInitializer>
    {
        protected override void RegisterServices(IVLFactory factory)
        {
        }
    }
}
