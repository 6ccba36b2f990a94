/*
 * Provides the binary fuzzy connectives used in predicate and rule expressions. AND evaluates to
 * the minimum of its two operands and OR to the maximum, and each can also print itself or emit
 * the equivalent C# Math call text.
 */
using System;

namespace FuzzScript
{
	using System;

internal abstract class FuzzyOperator : Node
{

	internal FuzzyOperator() 
	{
		// Reserves the two operand slots so that the LeftNode and RightNode setters can assign by
		// index.
		m_SiblingNodes.Add(null);
		m_SiblingNodes.Add(null);		
	}
	
	internal INode LeftNode
	{ set{ m_SiblingNodes[0] = value;} get { return m_SiblingNodes[0];}}
	
	internal INode RightNode
	{ set{ m_SiblingNodes[1] = value;} get { return m_SiblingNodes[1];}}
}


internal class OperatorAnd : FuzzyOperator
{
	public override string ToString()
	{
		return "AND( " + LeftNode + " , " + RightNode + " )";
	}

	public override double Execute()
	{
		// For example, a left value of 0.3 and a right value of 0.7 give 0.3; both operands are
		// always evaluated.
		return System.Math.Min(LeftNode.Execute(), RightNode.Execute());
	}

	public override string Generate()
	{
		
		return "Math.Min(" +  LeftNode.Generate() +  "," + RightNode.Generate() + ")";
	}
}

internal class OperatorOr : FuzzyOperator
{
	public override string ToString()
	{
		return "OR( " + LeftNode + " , " + RightNode + " )";
	}	
	
	public override double Execute()
	{
		return System.Math.Max(LeftNode.Execute(), RightNode.Execute());
	}

	public override string Generate()
	{
		return "Math.Max(" +  LeftNode.Generate() +  "," + RightNode.Generate() + ")";
	}
}
}
