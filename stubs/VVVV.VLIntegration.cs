// Stand-in for the part of vvvv beta (a host program, not served by any registry) that runs VL
// nodes as beta plug-ins: the evaluator attribute by which beta finds them, and their interface.
using System;
using VL.Core;
using VVVV.Utils.Streams;

namespace VVVV.VLIntegration
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EvaluatorAttribute : Attribute
    {
        public EvaluatorAttribute(string id) => Id = id;

        public string Id { get; }
    }

    public interface INodeEvaluator
    {
        Type GetWitness();

        object CreateNode(NodeContext nodeContext);

        void Evaluate(int maxLength, IInStream[] inputStreams, IOutStream[] outputStreams);
    }
}
