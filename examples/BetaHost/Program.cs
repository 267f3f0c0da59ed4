// Does vvvv beta's part for the plug-in's two nodes: finds their evaluators by id, fills their
// input pins, evaluates them once and prints their output pins.
// dotnet run --project examples/BetaHost -- "<x y z;x y z;...>" <dimX,...> <dimY,...> <planes,...>
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VVVV.Utils.Streams;
using VVVV.VLIntegration;

// Maps each attribute id to a new instance of its type; two types with the same id make
// ToDictionary throw.
var evaluators = Assembly.Load("JitterTest").GetTypes()
    .Where(type => type.GetCustomAttribute<EvaluatorAttribute>() != null)
    .ToDictionary(type => type.GetCustomAttribute<EvaluatorAttribute>().Id, type => (INodeEvaluator)Activator.CreateInstance(type));

var application = evaluators["PwhdyMmE08qOgbTPzwKgs4"];
var applicationResult = new MemoryIOStream<object>();
// One slice: the input holds a node created beforehand and the output gets back an object, whose
// type name is printed.
application.Evaluate(1, new IInStream[] { new MemoryIOStream<object>(application.CreateNode(NodeContext.Default)) }, new IOutStream[] { applicationResult });
Console.WriteLine($"Application: {applicationResult.GetReader().Read().GetType().Name}");

// Points are split on ';' and their three numbers on spaces, parsed with the invariant culture:
// "0.5 1 0.25;0 0 1" gives two vectors, and a point with fewer than three numbers throws at c[2].
var points = SpreadOf(args[0].Split(';', StringSplitOptions.RemoveEmptyEntries).Select(point =>
{
    var c = point.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
    return new Vector3(c[0], c[1], c[2]);
}));
// args[1..4] are the comma-separated dimX, dimY and planes lists; the slice count is the longest,
// so "2,1" "1" "4" gives 2 slices.
var dimensions = args[1..4].Select(list => list.Split(',').Select(int.Parse).ToArray()).ToArray();
var slices = dimensions.Max(list => list.Length);

var encoder = evaluators["FHNLl8GWgcVOJzRkkPI83E"];
var nodes = Enumerable.Range(0, slices).Select(_ => encoder.CreateNode(NodeContext.Default)).ToArray();
var vectors = new MemoryIOStream<Spread<Vector3>>();
var data = new MemoryIOStream<Spread<Spread<byte>>>();
var decoded = new MemoryIOStream<Spread<string>>();
var colors = new MemoryIOStream<Spread<Color4>>();
// Streams sit in the evaluator's pin order: nodes, points, dimX, dimY, planes in; nodes, vectors,
// data, decoded, colors out.
encoder.Evaluate(slices,
    new IInStream[] { new MemoryIOStream<object>(nodes), new MemoryIOStream<Spread<Vector3>>(points), new MemoryIOStream<int>(dimensions[0]), new MemoryIOStream<int>(dimensions[1]), new MemoryIOStream<int>(dimensions[2]) },
    new IOutStream[] { new MemoryIOStream<object>(), vectors, data, decoded, colors });

var (vectorReader, dataReader, decodedReader, colorReader) = (vectors.GetReader(), data.GetReader(), decoded.GetReader(), colors.GetReader());
for (var slice = 0; slice < slices; slice++)
{
    Console.WriteLine($"JitterMatrixEncoderVL slice {slice}");
    Console.WriteLine($"  Out Vectors: {string.Join("; ", vectorReader.Read().Select(v => Numbers(v.X, v.Y, v.Z)))}");
    foreach (var bytes in dataReader.Read())
        Console.WriteLine($"  Data: {string.Join(" ", bytes)}");
    foreach (var text in decodedReader.Read())
        Console.WriteLine($"  dataDecoded: {string.Concat(text.Select(c => char.IsControl(c) ? $"\\u{(int)c:X4}" : c.ToString()))}");
    Console.WriteLine($"  colors: {string.Join("; ", colorReader.Read().Select(c => Numbers(c.R, c.G, c.B, c.A)))}");
}

// Starts from the empty spread and appends the items one at a time, keeping their order.
static Spread<T> SpreadOf<T>(System.Collections.Generic.IEnumerable<T> items) =>
    items.Aggregate(_VL_Collections_.Collections.Spread._Operations_.CreateDefault<T>(), SpreadNodes.Add);

static string Numbers(params float[] values) => string.Join(" ", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
