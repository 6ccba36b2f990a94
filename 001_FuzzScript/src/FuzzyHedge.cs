using System;

namespace FuzzScript
{
/// <summary>
/// The hedged term is handed over with AddSibling and lands in slot 0.
/// </summary>
internal class HedgeVery : Node
{
	public override string ToString()
	{
		return "VERY( " + m_SiblingNodes[0] + " )";
	}

	public override double Execute()
	{
		return Math.Pow(m_SiblingNodes[0].Execute(), 2);
	}

	public override string Generate()
	{
		return "Math.Pow(" + m_SiblingNodes[0].Generate() + ",2)";
	}
}

internal class HedgeNot : Node
{
	public override string ToString()
	{
		return "NOT( " + m_SiblingNodes[0] + " )";
	}

	public override double Execute()
	{
		return 1 - m_SiblingNodes[0].Execute();
	}

	public override string Generate()
	{
		return "(1 - " + m_SiblingNodes[0].Generate() + ")";
	}
}
}
