/*
 * Runs the encoder and application through their vvvv beta evaluators with in-memory pin streams,
 * as BetaHost does. Encode creates one node per slice, feeds two fixed points and the given
 * dimension lists, checks that the node output returns those nodes in order, and hands back the
 * data and colour slices to compare with Jmtx bytes.
 */
using System;
using System.Linq;
using System.Reflection;
using _JitterTest_.VVVV.Value;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VVVV.Utils.Streams;
using VVVV.VLIntegration;
using Xunit;
using static JitterTest.Tests.EncoderTests;

namespace JitterTest.Tests;

// The vvvv beta plug-in evaluators, found through their attribute as vvvv beta finds them.
public class EvaluatorTests
{
    /// <summary>
    /// Single throws unless exactly one type carries the id; each call creates a new evaluator.
    /// </summary>
    private static INodeEvaluator Evaluator(string id) => (INodeEvaluator)Activator.CreateInstance(
        typeof(JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh).Assembly.GetTypes().Single(t => t.GetCustomAttribute<EvaluatorAttribute>()?.Id == id));

    private static T[] ReadAll<T>(MemoryIOStream<T> stream)
    {
        // Output streams start with no items, so this reads as many slices as the evaluator set
        // their Length to.
        var all = new T[stream.Length];
        stream.GetReader().Read(all, 0, all.Length);
        return all;
    }

    private static (Spread<Spread<byte>>[] Data, Spread<Color4>[] Colors) Encode(int[] dimX, int[] dimY, int[] planes)
    {
        var encoder = Evaluator("FHNLl8GWgcVOJzRkkPI83E");
        var slices = new[] { dimX.Length, dimY.Length, planes.Length }.Max();
        var nodes = Enumerable.Range(0, slices).Select(_ => encoder.CreateNode(NodeContext.Default)).ToArray();
        var points = SpreadOf(new Vector3(0.5f, 1, 0.25f), new Vector3(0, 0, 1));
        // Only results, data and colours are kept; vectors and decoded get streams of their own so
        // the five outputs keep their places.
        var (results, data, colors) = (new MemoryIOStream<object>(), new MemoryIOStream<Spread<Spread<byte>>>(), new MemoryIOStream<Spread<Color4>>());

        encoder.Evaluate(slices,
            new IInStream[] { new MemoryIOStream<object>(nodes), new MemoryIOStream<Spread<Vector3>>(points), new MemoryIOStream<int>(dimX), new MemoryIOStream<int>(dimY), new MemoryIOStream<int>(planes) },
            new IOutStream[] { results, new MemoryIOStream<Spread<Vector3>>(), data, new MemoryIOStream<Spread<string>>(), colors });

        Assert.Equal(nodes, ReadAll(results));
        return (ReadAll(data), ReadAll(colors));
    }

    [Fact]
    public void EncoderEvaluatesOneSlice()
    {
        var (data, _) = Encode(new[] { 2 }, new[] { 1 }, new[] { 4 });

        var expected = Jmtx(2, 1, 4, 255, 0, 0, 255);
        Assert.Equal(new[] { expected, expected }, Assert.Single(data).Select(d => d.ToArray()));
    }

    [Fact]
    public void EncoderEvaluatesSeveralSlicesReadingShorterPinsCyclically()
    {
        // Slice 1 takes dimX 1 and reads dimY and planes from their start again, giving a 1x1x4
        // matrix whose pixel 255 128 255 64 is 255 followed by the first point (0.5, 1, 0.25)
        // times 255, rounded.
        var (data, colors) = Encode(new[] { 2, 1 }, new[] { 1 }, new[] { 4 });

        Assert.Equal(2, data.Length);
        Assert.Equal(Jmtx(2, 1, 4, 255, 0, 0, 255), data[0][0]);
        var expected = Jmtx(1, 1, 4, 255, 128, 255, 64);
        Assert.Equal(new[] { expected, expected }, data[1].Select(d => d.ToArray()));
        Assert.Equal(new Color4(0.5f, 1, 0.25f, 1), Assert.Single(colors[1]));
    }

    [Fact]
    public void ApplicationEvaluatesItsNode()
    {
        var application = Evaluator("PwhdyMmE08qOgbTPzwKgs4");
        var node = application.CreateNode(NodeContext.Default);
        var result = new MemoryIOStream<object>();

        application.Evaluate(1, new IInStream[] { new MemoryIOStream<object>(node) }, new IOutStream[] { result });

        Assert.Same(node, Assert.IsType<JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh>(Assert.Single(ReadAll(result))));
    }
}
