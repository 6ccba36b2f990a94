using System.Collections.Generic;

namespace FuzzScript
{
    /// <summary>
    /// A node of the parsed tree: it runs in the interpreted engine and emits C# for the
    /// optimized one.
    /// </summary>
    public interface INode
    {
        List<INode> Siblings { get; }
        string Name { get; }
        double Execute();
        void AddSibling(INode p_SiblingNode);
        string Generate();
    }

    /// <summary>
    /// A node that caches a degree of membership for clauses to read.
    /// </summary>
    internal interface IDOMValueNode
    {
        double DOMValue { get; }
    }

    /// <summary>
    /// The consequent of a rule, fired with the degree of its antecedent.
    /// </summary>
    internal interface IConsequentClause
    {
        void InferFuzzyOutput(double p_dDoM);
    }

    /// <summary>
    /// Fills the outputs listed in p_ControlValues from the inputs in p_InternalState.
    /// </summary>
    public interface IControlEngine
    {
        void Control(Dictionary<string, double> p_InternalState, Dictionary<string, double> p_ControlValues);
    }
}
