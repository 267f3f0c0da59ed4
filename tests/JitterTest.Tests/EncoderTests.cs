/*
 * Calls the encoder node's Create and Update directly and compares its outputs with byte arrays
 * built by Jmtx. The outputs hold one data array and decoded string per point, one colour per
 * pixel of dimX by dimY with the points repeated over the pixels, and the input spread passed
 * through. A second Update reuses the state the node kept, and an empty point spread empties every
 * output.
 */
using System.Linq;
using System.Text;
using _JitterTest_.VVVV.Value;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
using Xunit;

namespace JitterTest.Tests;

public class EncoderTests
{
    /// <summary>
    /// Adds the items in order to a builder sized for them and commits it into the spread.
    /// </summary>
    internal static Spread<T> SpreadOf<T>(params T[] items)
    {
        var builder = CollectionBuilders.GetBuilder<T>(null, items.Length);
        foreach (var item in items)
            builder.Add(item);
        return builder.Commit();
    }

    // The JMTX bytes the patch writes for one point: header, dims, dim strides, size, then one pixel.
    internal static byte[] Jmtx(int x, int y, int planes, params byte[] pixel) =>
        new byte[] { 74, 77, 84, 88, 32, 74, 77, 84, 88, 32, (byte)planes, 0, 32, (byte)x, (byte)y }
            .Concat(Enumerable.Repeat((byte)1, 30))
            .Concat(new byte[] { (byte)x, (byte)planes })
            .Concat(Enumerable.Repeat((byte)0, 30))
            .Concat(new byte[] { (byte)(x * y * planes), 102 })
            .Concat(pixel)
            .ToArray();

    [Fact]
    public void EncodesEachPointIntoJmtxBytesStringsAndColours()
    {
        var points = SpreadOf(new Vector3(0.5f, 1, 0.25f), new Vector3(0, 0, 1));

        JitterMatrixEncoderVL_TSttkfeJHQSN5gkEF54G9o.Create(NodeContext.Default)
            .Update(points, 2, 1, 4, out var result, out var data, out var decoded, out var colors);

        var expected = Jmtx(2, 1, 4, 255, 0, 0, 255);
        // 15 leading bytes, 30 ones, 2 bytes, 30 zeros, 2 bytes and a 4-byte pixel make 83.
        Assert.Equal(83, expected.Length);
        // Same, not Equal: the vectors output is the input spread itself.
        Assert.Same(points, result);
        Assert.Equal(new[] { expected, expected }, data.Select(d => d.ToArray()));
        Assert.Equal(Enumerable.Repeat(Encoding.UTF8.GetString(expected), 2), decoded);
        // Each colour is a point's x, y and z with alpha 1.
        Assert.Equal(new[] { new Color4(0.5f, 1, 0.25f, 1), new Color4(0, 0, 1, 1) }, colors);
    }

    [Fact]
    public void RepeatsTooFewPointsOverThePixelsAndGivesNothingForNoPoints()
    {
        var node = JitterMatrixEncoderVL_TSttkfeJHQSN5gkEF54G9o.Create(NodeContext.Default);

        var point = SpreadOf(new Vector3(0.5f, 0.25f, 0.75f));
        node.Update(point, 3, 1, 4, out _, out var data, out _, out var colors);
        // 127.5, 63.75 and 191.25 round to the nearest byte.
        Assert.Equal(Jmtx(3, 1, 4, 255, 128, 64, 191), Assert.Single(data));
        Assert.Equal(Enumerable.Repeat(new Color4(0.5f, 0.25f, 0.75f, 1), 3), colors);

        // The next frame runs on the loop states the first one kept.
        node.Update(point, 3, 1, 4, out _, out var again, out _, out colors);
        Assert.Equal(data.Single(), again.Single());
        Assert.Equal(3, colors.Count);

        var none = SpreadOf<Vector3>();
        // No points give empty outputs even with dimensions of 3x1x4.
        node.Update(none, 3, 1, 4, out var result, out data, out var decoded, out colors);
        Assert.Empty(result);
        Assert.Empty(data);
        Assert.Empty(decoded);
        Assert.Empty(colors);
    }
}
