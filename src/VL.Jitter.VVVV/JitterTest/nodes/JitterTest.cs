/*
 * Bridges vvvv's stream-based spreads to VL node instances, and defines a node class that has no
 * state of its own and returns itself from every update. Each of the two evaluators sets every
 * output stream's length to maxLength and reads the node instance for each slice from input stream
 * 0. It reads the remaining pins from the streams that follow, calls that instance's Update, and
 * writes the results to the output streams in the same slice order. One slice is handled with
 * direct reads and writes; any other count goes through pooled arrays in chunks of up to 1024
 * slices.
 */
#pragma warning disable 1591

using System;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
using Stride.Core.Mathematics;

namespace _JitterTest_.VVVV.Value
{
    /// <summary>
    /// A node type with no fields. Its identity and NodeContext are held by VLObject, so every
    /// instance behaves the same way apart from those two values.
    /// </summary>
    [Serializable]
    [Element(TracingId = 21219u, PersistentId = "Pu817ClDAhPOqvF24GR8Eh")]
    public class JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh
                         : VLObject
    {
        
        /// <summary>
        /// Passes the context and identity through to VLObject unchanged; Create and CreateDefault
        /// are the two paths shown that supply them.
        /// </summary>
        public JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext context, uint identity)
               : base (context, identity)
        {
        }
        
        
        /// <summary>
        /// Both branches return this instance unchanged, because the class has no fields to carry
        /// into a copy, mutable context or not.
        /// </summary>
        public JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh __With__() 
        {
            if (Context.IsImmutable)
                return this;

            return this;
        }
        
        [CreateNew]
        public static JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the thread's stack is close to
            // exhausted, so deep recursive creation fails cleanly instead of overflowing the
            // stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Each instance gets a fresh identity from NewIdentity, so two nodes created with the
            // same context still differ in identity.
            var __result__ = new JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, NewIdentity());

            return __result__;
        }
        
        /// <summary>
        /// Has no inputs and no state to advance, so the result is always the same instance that
        /// was called.
        /// </summary>
        public JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh Update() 
        {
            var __result__ = this;

            return __result__;
        }

        
        /// <summary>
        /// Uses NodeContext.Default in place of a caller's context, for cases where an instance is
        /// needed without a node in a patch.
        /// </summary>
        [CreateDefault]
        public static JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault()
        {
            return new JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext.Default, NewIdentity());
        }
    }
}
namespace _JitterTest_.VVVV.Value
{
    [global::VVVV.VLIntegration.EvaluatorAttribute("FHNLl8GWgcVOJzRkkPI83E")]
    partial class __JitterMatrixEncoderVL_P_EVALUATOR__ : global::VVVV.VLIntegration.INodeEvaluator
    {
        /// <summary>
        /// Returns a private nested type that exists only to be handed out by this method.
        /// </summary>
        public System.Type GetWitness() { return typeof(__WITNESS__); }
        class __WITNESS__ { }
        
        public object CreateNode(VL.Core.NodeContext nodeContext)
        {
            // Creates the instance through the node's Create method, passing on the context that
            // vvvv supplies.
            return JitterMatrixEncoderVL_TSttkfeJHQSN5gkEF54G9o.Create(nodeContext);
        }
        
        /// <summary>
        /// The stream positions are fixed. Inputs are the instance, Input, Dimension X, Dimension Y
        /// and Plane Count; outputs are the returned instance, Out Vectors, Data, dataDecoded and
        /// colors. Each array must have at least five entries of exactly these element types, or
        /// the casts below throw.
        /// </summary>
        public void Evaluate(int maxLength, global::VVVV.Utils.Streams.IInStream[] inputStreams, global::VVVV.Utils.Streams.IOutStream[] outputStreams)
        {


            var t__In_Initialization__ = (global::VVVV.Utils.Streams.IInStream<object>)inputStreams[0];
            var t__In_Input__ = (global::VVVV.Utils.Streams.IInStream<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector3>>)inputStreams[1];
            var t__In_Dimension_X__ = (global::VVVV.Utils.Streams.IInStream<int>)inputStreams[2];
            var t__In_Dimension_Y__ = (global::VVVV.Utils.Streams.IInStream<int>)inputStreams[3];
            var t__In_Plane_Count__ = (global::VVVV.Utils.Streams.IInStream<int>)inputStreams[4];

            var r__Out_Result__ = (global::VVVV.Utils.Streams.IOutStream<object>)outputStreams[0];
            var r__Out_Vectors__ = (global::VVVV.Utils.Streams.IOutStream<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector3>>)outputStreams[1];
            var r__Data__ = (global::VVVV.Utils.Streams.IOutStream<global::VL.Lib.Collections.Spread<global::VL.Lib.Collections.Spread<byte>>>)outputStreams[2];
            var r__dataDecoded__ = (global::VVVV.Utils.Streams.IOutStream<global::VL.Lib.Collections.Spread<string>>)outputStreams[3];
            var r__colors__ = (global::VVVV.Utils.Streams.IOutStream<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Color4>>)outputStreams[4];
            // Output lengths are set before any writer is taken, so each writer has room for
            // exactly maxLength slices.
            r__Out_Result__.Length = maxLength;
            r__Out_Vectors__.Length = maxLength;
            r__Data__.Length = maxLength;
            r__dataDecoded__.Length = maxLength;
            r__colors__.Length = maxLength;

            // Cyclic readers wrap around, so an input spread shorter than maxLength repeats its
            // values to fill every slice.
            var n__In_Initialization__ = global::VVVV.Utils.Streams.StreamUtils.GetCyclicReader<object>(t__In_Initialization__);
            var n__In_Input__ = global::VVVV.Utils.Streams.StreamUtils.GetCyclicReader<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector3>>(t__In_Input__);
            var n__In_Dimension_X__ = global::VVVV.Utils.Streams.StreamUtils.GetCyclicReader<int>(t__In_Dimension_X__);
            var n__In_Dimension_Y__ = global::VVVV.Utils.Streams.StreamUtils.GetCyclicReader<int>(t__In_Dimension_Y__);
            var n__In_Plane_Count__ = global::VVVV.Utils.Streams.StreamUtils.GetCyclicReader<int>(t__In_Plane_Count__);

            var n__Out_Result__ = r__Out_Result__.GetWriter();
            var n__Out_Vectors__ = r__Out_Vectors__.GetWriter();
            var n__Data__ = r__Data__.GetWriter();
            var n__dataDecoded__ = r__dataDecoded__.GetWriter();
            var n__colors__ = r__colors__.GetWriter();
            try
            {
                // With exactly one slice, each value is read and written directly, which skips
                // renting and returning the six pooled arrays.
                if (maxLength == 1)
                {
                    
                    
                    
                    
                    
                    // A slot holding an object of another type makes this cast throw
                    // InvalidCastException, and a null slot makes the Update call below throw
                    // NullReferenceException.
                    var _Initialization = (JitterMatrixEncoderVL_TSttkfeJHQSN5gkEF54G9o)(n__In_Initialization__.Read());
                    var _Input = n__In_Input__.Read();
                    var _Dimension_X = n__In_Dimension_X__.Read();
                    var _Dimension_Y = n__In_Dimension_Y__.Read();
                    var _Plane_Count = n__In_Plane_Count__.Read();
                    global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector3> _Out_Vectors;
                    global::VL.Lib.Collections.Spread<global::VL.Lib.Collections.Spread<byte>> _Data;
                    global::VL.Lib.Collections.Spread<string> _dataDecoded;
                    global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Color4> _colors;
                    // The instance's Update gives the node result as its return value and the
                    // other four outputs through out parameters, all for this one slice.
                    var _Out_Result__ = _Initialization.Update(_Input, _Dimension_X, _Dimension_Y, _Plane_Count, out _Out_Vectors, out _Data, out _dataDecoded, out _colors);

                    n__Out_Result__.Write(_Out_Result__);
                    n__Out_Vectors__.Write(_Out_Vectors);
                    n__Data__.Write(_Data);
                    n__dataDecoded__.Write(_dataDecoded);
                    n__colors__.Write(_colors);

                }
                else
                {
                    
                    // The object and Vector3-spread arrays are 2048 long. Indices 0 to 1023 hold a
                    // chunk's inputs and indices 1024 to 2047 hold that chunk's outputs, so one
                    // rented array serves both directions.
                    var buf___In_Initialization__ = global::VVVV.Utils.Streams.MemoryPool<object>.GetArray(2048);
                    var buf___In_Input__ = global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector3>>.GetArray(2048);
                    // The three integer pins share one array: Dimension X at 0, Dimension Y at
                    // 1024 and Plane Count at 2048, each taking up to 1024 slices.
                    var buf___In_Dimension_X__ = global::VVVV.Utils.Streams.MemoryPool<int>.GetArray(3072);
                    var _buf__Data__ = global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<global::VL.Lib.Collections.Spread<byte>>>.GetArray(1024);
                    var _buf__dataDecoded__ = global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<string>>.GetArray(1024);
                    var _buf__colors__ = global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Color4>>.GetArray(1024);
                    try
                    {
                        var count = maxLength;
                        while (count > 0)
                        {
                            // Chunks are at most 1024 slices, matching the array sections. For
                            // maxLength 2500 the loop runs with n = 1024, 1024 and then 452. For
                            // maxLength 0 it does not run at all, but the arrays are still rented
                            // and returned.
                            var n = Math.Min(1024, count);
                            n__In_Initialization__.Read(buf___In_Initialization__, 0, n);
                            n__In_Input__.Read(buf___In_Input__, 0, n);
                            n__In_Dimension_X__.Read(buf___In_Dimension_X__, 0, n);
                            // Dimension Y goes to offset 1024 of the shared integer array so that
                            // it does not overwrite Dimension X.
                            n__In_Dimension_Y__.Read(buf___In_Dimension_X__, 1024, n);
                            n__In_Plane_Count__.Read(buf___In_Dimension_X__, 2048, n);
                            for (int i = 0; i < n; i++)
                            {


                                
                                
                                
                                
                                
                                
                                var _Initialization = (JitterMatrixEncoderVL_TSttkfeJHQSN5gkEF54G9o)(buf___In_Initialization__[i]);
                                var _Input = buf___In_Input__[i];
                                var _Dimension_X = buf___In_Dimension_X__[i];
                                // Slice i of each integer pin sits at the same position inside its
                                // own 1024-wide section.
                                var _Dimension_Y = buf___In_Dimension_X__[i + 1024];
                                var _Plane_Count = buf___In_Dimension_X__[i + 2048];
                                global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector3> _Out_Vectors;
                                global::VL.Lib.Collections.Spread<global::VL.Lib.Collections.Spread<byte>> _Data;
                                global::VL.Lib.Collections.Spread<string> _dataDecoded;
                                global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Color4> _colors;
                                var _Out_Result__ = _Initialization.Update(_Input, _Dimension_X, _Dimension_Y, _Plane_Count, out _Out_Vectors, out _Data, out _dataDecoded, out _colors);

                                // Results go to the upper half of the input arrays, leaving the
                                // lower half's inputs untouched while the loop is still reading
                                // them.
                                buf___In_Initialization__[i + 1024] = _Out_Result__;
                                buf___In_Input__[i + 1024] = _Out_Vectors;
                                _buf__Data__[i] = _Data;
                                _buf__dataDecoded__[i] = _dataDecoded;
                                _buf__colors__[i] = _colors;

                            }
                            // Writes from offset 1024, where this chunk's results were placed, and
                            // takes n entries.
                            n__Out_Result__.Write(buf___In_Initialization__, 1024, n);
                            n__Out_Vectors__.Write(buf___In_Input__, 1024, n);
                            n__Data__.Write(_buf__Data__, 0, n);
                            n__dataDecoded__.Write(_buf__dataDecoded__, 0, n);
                            n__colors__.Write(_buf__colors__, 0, n);

                            // The readers and writers keep their own position across chunks, so
                            // only the remaining count has to be tracked here.
                            count -= n;
                        }
                    }
                    finally
                    {
                        // Returned in finally so that an exception from Update still gives every
                        // rented array back to its pool.
                        global::VVVV.Utils.Streams.MemoryPool<object>.PutArray(buf___In_Initialization__);
                        global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector3>>.PutArray(buf___In_Input__);
                        global::VVVV.Utils.Streams.MemoryPool<int>.PutArray(buf___In_Dimension_X__);
                        global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<global::VL.Lib.Collections.Spread<byte>>>.PutArray(_buf__Data__);
                        global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<string>>.PutArray(_buf__dataDecoded__);
                        global::VVVV.Utils.Streams.MemoryPool<global::VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Color4>>.PutArray(_buf__colors__);
                    }
                    
                    
                    
                }
            }
            finally
            {
                // Readers and writers are disposed even when a cast or an Update throws, so that
                // no stream stays held open.
                n__In_Initialization__.Dispose();
                n__In_Input__.Dispose();
                n__In_Dimension_X__.Dispose();
                n__In_Dimension_Y__.Dispose();
                n__In_Plane_Count__.Dispose();

                n__Out_Result__.Dispose();
                n__Out_Vectors__.Dispose();
                n__Data__.Dispose();
                n__dataDecoded__.Dispose();
                n__colors__.Dispose();
            }
        }
    }
}
namespace _JitterTest_.VVVV.Value
{
    [global::VVVV.VLIntegration.EvaluatorAttribute("PwhdyMmE08qOgbTPzwKgs4")]
    partial class __Application_P_EVALUATOR__ : global::VVVV.VLIntegration.INodeEvaluator
    {
        /// <summary>
        /// Returns a private nested type, in the same way as the encoder evaluator.
        /// </summary>
        public System.Type GetWitness() { return typeof(__WITNESS__); }
        class __WITNESS__ { }
        
        public object CreateNode(VL.Core.NodeContext nodeContext)
        {
            // Each call returns a new instance with a fresh identity.
            return JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh.Create(nodeContext);
        }
        
        /// <summary>
        /// One input stream, the instance, and one output stream, the instance after Update; with
        /// no other pins there is nothing to wrap cyclically.
        /// </summary>
        public void Evaluate(int maxLength, global::VVVV.Utils.Streams.IInStream[] inputStreams, global::VVVV.Utils.Streams.IOutStream[] outputStreams)
        {


            var t__In_Initialization__ = (global::VVVV.Utils.Streams.IInStream<object>)inputStreams[0];

            var r__Out_Result__ = (global::VVVV.Utils.Streams.IOutStream<object>)outputStreams[0];
            r__Out_Result__.Length = maxLength;

            // Takes a plain reader instead of a cyclic one and reads the instance slots in order.
            var n__In_Initialization__ = t__In_Initialization__.GetReader();

            var n__Out_Result__ = r__Out_Result__.GetWriter();
            try
            {
                // A single slice is read, updated and written directly, without a pooled array.
                if (maxLength == 1)
                {
                    
                    
                    
                    
                    
                    // A null slot or an object of another type fails here or at the Update call,
                    // just as in the encoder evaluator.
                    var _Initialization = (JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh)(n__In_Initialization__.Read());
                    var _Out_Result__ = _Initialization.Update();

                    n__Out_Result__.Write(_Out_Result__);

                }
                else
                {
                    
                    // One 2048-slot array holds a chunk's instances in its lower half and their
                    // results in its upper half.
                    var buf___In_Initialization__ = global::VVVV.Utils.Streams.MemoryPool<object>.GetArray(2048);
                    try
                    {
                        var count = maxLength;
                        while (count > 0)
                        {
                            // Chunks of at most 1024 slices fit in one half of the array; for
                            // maxLength 1500 the loop runs with 1024 and then 476.
                            var n = Math.Min(1024, count);
                            n__In_Initialization__.Read(buf___In_Initialization__, 0, n);
                            for (int i = 0; i < n; i++)
                            {


                                
                                
                                
                                
                                
                                
                                var _Initialization = (JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh)(buf___In_Initialization__[i]);
                                var _Out_Result__ = _Initialization.Update();

                                // Update returns this, so the upper half ends up holding the same
                                // references as the lower half.
                                buf___In_Initialization__[i + 1024] = _Out_Result__;

                            }
                            // Writes the n results stored from offset 1024 onward.
                            n__Out_Result__.Write(buf___In_Initialization__, 1024, n);

                            count -= n;
                        }
                    }
                    finally
                    {
                        // Returned in finally so that a failing cast or Update still gives the
                        // array back to the pool.
                        global::VVVV.Utils.Streams.MemoryPool<object>.PutArray(buf___In_Initialization__);
                    }
                    
                    
                    
                }
            }
            finally
            {
                // Reader and writer are released on every path, including when the loop throws.
                n__In_Initialization__.Dispose();

                n__Out_Result__.Dispose();
            }
        }
    }
}
