/*
 * Parses a fuzzy script by recursive descent: it pulls tokens from a Scanner with one token of
 * lookahead and builds a FuzzySystem tree in m_System. Parse reads, in a fixed order, a knowledge
 * base of input and output variables with their fuzzy sets, a block of named predicates, and a
 * rule base of IF/THEN rules. Each grammar method consumes its own tokens and returns the node it
 * built through an out parameter. Errors are written to Errors and counted, and parsing goes on
 * without consuming the offending token.
 */
using System;

using FuzzScript;



using System;

public class Parser {
	/// <summary>
	/// These are the token kinds returned by the Scanner; kinds 27, 28 and 29 are the "=", "&lt;"
	/// and "&gt;" tokens, which are used below by number only.
	/// </summary>
	public const int _EOF = 0;
	public const int _number = 1;
	public const int _ident = 2;
	public const int _HEDGE_VERY = 3;
	public const int _HEDGE_NOT = 4;
	public const int _OP_AND = 5;
	public const int _OP_OR = 6;
	public const int _OPEN_CURLY = 7;
	public const int _CLOSE_CURLY = 8;
	public const int _OPEN_SQUARE = 9;
	public const int _CLOSE_SQUARE = 10;
	public const int _OPEN_BRACE = 11;
	public const int _CLOSE_BRACE = 12;
	public const int _PARAM_DELIM = 13;
	public const int _RULE_DELIM = 14;
	public const int _CMD_IF = 15;
	public const int _CMD_THEN = 16;
	public const int _CMD_IS = 17;
	public const int _CMD_RULEBASE = 18;
	public const int _CMD_PREDICATES = 19;
	public const int _CMD_PREDICATE = 20;
	public const int _CMD_INPUTVARIABLE = 21;
	public const int _CMD_OUTPUTVARIABLE = 22;
	public const int _CMD_KNOWLEDGEBASE = 23;
	public const int _CMD_SETTRIANGULAR = 24;
	public const int _CMD_SETLSHOULDER = 25;
	public const int _CMD_SETRSHOULDER = 26;
	/// <summary>
	/// Get skips any token whose kind is above maxT, so such tokens never reach the grammar
	/// methods.
	/// </summary>
	public const int maxT = 30;

	/// <summary>
	/// The short names keep the set table readable: T marks a kind as a member and x marks it as
	/// not.
	/// </summary>
	const bool T = true;
	const bool x = false;
	/// <summary>
	/// A new error is reported only after at least this many tokens have been consumed since the
	/// last one, so one mistake does not cause a cascade of messages.
	/// </summary>
	const int minErrDist = 2;
	
	public Scanner scanner;
	public Errors  errors;

	public Token t;    // last recognized token
	public Token la;   // lookahead token
	/// <summary>
	/// Starting at minErrDist means the first error is always reported.
	/// </summary>
	int errDist = minErrDist;

/// <summary>
/// FuzzScript() fills in the knowledge base, predicates and rule base here, so the result is
/// available once Parse returns.
/// </summary>
internal FuzzScript.FuzzySystem m_System = new FuzzScript.FuzzySystem();



	public Parser(Scanner scanner) {
		this.scanner = scanner;
		errors = new Errors();
	}

	void SynErr (int n) {
		// The report uses the lookahead's position, because the unexpected token is la; errDist is
		// reset whether or not the message is printed.
		if (errDist >= minErrDist) errors.SynErr(la.line, la.col, n);
		errDist = 0;
	}

	public void SemErr (string msg) {
		// A semantic error refers to the token just consumed, t, rather than to the lookahead.
		if (errDist >= minErrDist) errors.SemErr(t.line, t.col, msg);
		errDist = 0;
	}
	
	/// <summary>
	/// Shifts la into t and reads a new la; each accepted token increments errDist, which later
	/// lets errors be reported again.
	/// </summary>
	void Get () {
		for (;;) {
			t = la;
			la = scanner.Scan();
			if (la.kind <= maxT) { ++errDist; break; }

			// Restoring la makes the next pass shift the same t again, so a skipped token never
			// becomes t.
			la = t;
		}
	}

	void Expect (int n) {
		// On a mismatch the token is not consumed, so the caller carries on as though kind n had
		// been read.
		if (la.kind==n) Get(); else { SynErr(n); }
	}
	
	bool StartOf (int s) {
		// Each row of set is a token set indexed by kind; row 0 holds only EOF.
		return set[s, la.kind];
	}
	
	/// <summary>
	/// On a mismatch it reports n, then discards tokens until it reaches one in the follow-set row.
	/// </summary>
	void ExpectWeak (int n, int follow) {
		if (la.kind == n) Get();
		else {
			SynErr(n);
			while (!StartOf(follow)) Get();
		}
	}


	/// <summary>
	/// Returns true after consuming separator n, and false if the next token already starts another
	/// repetition. Otherwise it reports an error, skips to a token in syFol, in repFol or EOF, and
	/// returns whether that token is in syFol.
	/// </summary>
	bool WeakSeparator(int n, int syFol, int repFol) {
		int kind = la.kind;
		if (kind == n) {Get(); return true;}
		else if (StartOf(repFol)) {return false;}
		else {
			SynErr(n);
			while (!(set[syFol, kind] || set[repFol, kind] || set[0, kind])) {
				Get();
				kind = la.kind;
			}
			return StartOf(syFol);
		}
	}

	/// <summary>
	/// The three sections must appear in this order. Consequent clauses read output variables and
	/// sets from SymbolTable in their constructors, so those entries must exist by the time the
	/// rule base is parsed.
	/// </summary>
	void FuzzScript() {
		FuzzScript.INode l_RuleBase;
		FuzzScript.INode l_KnowledgeBase;
		FuzzScript.INode l_Predicates;
		KnowledgeBase(out l_KnowledgeBase);
		m_System.KnowledgeBase = l_KnowledgeBase;
		
		Predicates(out l_Predicates);
		m_System.Predicates = l_Predicates;
		
		RuleBase(out l_RuleBase);
		m_System.RuleBase = l_RuleBase;
		
	}

	/// <summary>
	/// Expects CMD_KNOWLEDGEBASE followed by braces containing optional input variables and then
	/// optional output variables; a missing section leaves its property null.
	/// </summary>
	void KnowledgeBase(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null;
		Expect(23);
		FuzzScript.KnowledgeBaseNode l_KBNode = new KnowledgeBaseNode(); 
		Expect(7);
		if (la.kind == 21) {
			InputVariables(out l_Node);
		}
		 // l_Node is reset so that, when there is no output section, the input list is not
		 // assigned to OutputVariables as well.
		 l_KBNode.InputVariables = l_Node; l_Node = null; 
		if (la.kind == 22) {
			OutputVariables(out l_Node);
		}
		 l_KBNode.OutputVariables = l_Node; 
		Expect(8);
		p_CurrentNode = l_KBNode;
	}

	/// <summary>
	/// Accepts zero or more predicates inside the braces; an empty block still yields an empty
	/// PredicatesNode.
	/// </summary>
	void Predicates(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null;FuzzScript.PredicatesNode l_PredNode = new PredicatesNode(); 
		Expect(19);
		Expect(7);
		if (la.kind == 20) {
			Predicate(out l_Node);
			l_PredNode.AddSibling(l_Node); 
			while (la.kind == 20) {
				Predicate(out l_Node);
				l_PredNode.AddSibling(l_Node); 
			}
		}
		p_CurrentNode = l_PredNode; 
		Expect(8);
	}

	/// <summary>
	/// Rules always parses at least one rule, so an empty rule base is reported as a missing
	/// CMD_IF.
	/// </summary>
	void RuleBase(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null; 
		Expect(18);
		Expect(7);
		Rules(out l_Node);
		Expect(8);
		p_CurrentNode = l_Node;
	}

	/// <summary>
	/// Collects one or more input variables as siblings of a plain Node, looping while the next
	/// token is CMD_INPUTVARIABLE.
	/// </summary>
	void InputVariables(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null;
		FuzzScript.INode l_VariableNodes = new FuzzScript.Node();
		
		InputVariable(out l_Node);
		l_VariableNodes.AddSibling(l_Node);
		
		while (la.kind == 21) {
			InputVariable(out l_Node);
			l_VariableNodes.AddSibling(l_Node);
			
		}
		p_CurrentNode = l_VariableNodes;
	}

	void OutputVariables(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null;
		FuzzScript.INode l_VariableNodes = new FuzzScript.Node();
		
		OutputVariable(out l_Node);
		l_VariableNodes.AddSibling(l_Node);
		
		while (la.kind == 22) {
			OutputVariable(out l_Node);
			l_VariableNodes.AddSibling(l_Node);
			
		}
		p_CurrentNode = l_VariableNodes;
	}

	/// <summary>
	/// Expects CMD_INPUTVARIABLE, a name, "[from, to]" and then the sets in braces. The variable is
	/// built before its sets because each set converts its points with this variable's
	/// VariableToDiscreteIndex.
	/// </summary>
	void InputVariable(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.FuzzyVariable l_FuzzyVariable = null; 
		Expect(21);
		Expect(2);
		string l_sVariableName = t.val; double l_dRangeFrom,l_dRangeTo; 
		Expect(9);
		Expect(1);
		// InvariantCulture makes "0.5" parse with a dot as the decimal separator whatever the
		// machine's locale.
		l_dRangeFrom = System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture); 
		Expect(13);
		Expect(1);
		l_dRangeTo = System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture); 
		Expect(10);
		// The final true marks an input variable; OutputVariable passes false.
		l_FuzzyVariable = new FuzzyVariable(l_sVariableName, l_dRangeFrom, l_dRangeTo, true); 
		Expect(7);
		FuzzySets(l_FuzzyVariable);
		Expect(8);
		p_CurrentNode = l_FuzzyVariable;
	}

	/// <summary>
	/// Requires at least one set, and reads more while the next token is one of the set keywords
	/// (24, 25 or 26).
	/// </summary>
	void FuzzySets(FuzzScript.FuzzyVariable p_FuzzyVariable) {
		FuzzScript.INode l_Node = null; 
		FuzzySet(out l_Node, p_FuzzyVariable);
		p_FuzzyVariable.AddSibling(l_Node); 
		while (la.kind == 24 || la.kind == 25 || la.kind == 26) {
			FuzzySet(out l_Node, p_FuzzyVariable);
			p_FuzzyVariable.AddSibling(l_Node); 
		}
	}

	void OutputVariable(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.FuzzyVariable l_FuzzyVariable = null; 
		Expect(22);
		Expect(2);
		string l_sVariableName = t.val; double l_dRangeFrom,l_dRangeTo; 
		Expect(9);
		Expect(1);
		l_dRangeFrom = System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture); 
		Expect(13);
		Expect(1);
		l_dRangeTo = System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture); 
		Expect(10);
		l_FuzzyVariable = new FuzzyVariable(l_sVariableName, l_dRangeFrom, l_dRangeTo, false); 
		Expect(7);
		FuzzySets(l_FuzzyVariable);
		Expect(8);
		p_CurrentNode = l_FuzzyVariable; 
	}

	/// <summary>
	/// Chooses the set parser from the keyword; any other token reports error 31 and yields null.
	/// </summary>
	void FuzzySet(out FuzzScript.INode p_CurrentNode, FuzzScript.FuzzyVariable p_FuzzyVariable) {
		FuzzScript.INode l_Node = null; 
		if (la.kind == 24) {
			TriangularSet(out l_Node, p_FuzzyVariable);
		} else if (la.kind == 25) {
			LShoulderSet(out l_Node, p_FuzzyVariable);
		} else if (la.kind == 26) {
			RShoulderSet(out l_Node, p_FuzzyVariable);
		} else SynErr(31);
		p_CurrentNode = l_Node;
	}

	/// <summary>
	/// Expects CMD_SETTRIANGULAR and then, in parentheses, a name and three points. The points are
	/// stored as the variable's discrete indices, not as the raw numbers.
	/// </summary>
	void TriangularSet(out FuzzScript.INode p_CurrentNode, FuzzScript.FuzzyVariable p_FuzzyVariable) {
		Expect(24);
		Expect(11);
		Expect(2);
		string l_setname = t.val; int l_from,l_middle,l_to; 
		Expect(13);
		Expect(1);
		l_from = p_FuzzyVariable.VariableToDiscreteIndex(System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		Expect(13);
		Expect(1);
		l_middle = p_FuzzyVariable.VariableToDiscreteIndex(System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		Expect(13);
		Expect(1);
		l_to = p_FuzzyVariable.VariableToDiscreteIndex(System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		Expect(12);
		p_CurrentNode = new TriangularFuzzySet(l_setname, l_from, l_middle, l_to); 
	}

	/// <summary>
	/// Works like TriangularSet but reads two points and builds an LShoulderFuzzySet.
	/// </summary>
	void LShoulderSet(out FuzzScript.INode p_CurrentNode, FuzzScript.FuzzyVariable p_FuzzyVariable) {
		Expect(25);
		Expect(11);
		Expect(2);
		string l_setname = t.val; int l_from,l_to; 
		Expect(13);
		Expect(1);
		l_from = p_FuzzyVariable.VariableToDiscreteIndex(System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		Expect(13);
		Expect(1);
		l_to = p_FuzzyVariable.VariableToDiscreteIndex(System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		Expect(12);
		p_CurrentNode = new LShoulderFuzzySet(l_setname, l_from, l_to); 
	}

	/// <summary>
	/// Works like LShoulderSet but builds an RShoulderFuzzySet.
	/// </summary>
	void RShoulderSet(out FuzzScript.INode p_CurrentNode, FuzzScript.FuzzyVariable p_FuzzyVariable) {
		Expect(26);
		Expect(11);
		Expect(2);
		string l_setname = t.val; int l_from,l_to; 
		Expect(13);
		Expect(1);
		l_from = p_FuzzyVariable.VariableToDiscreteIndex(System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		Expect(13);
		Expect(1);
		l_to = p_FuzzyVariable.VariableToDiscreteIndex(System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		Expect(12);
		p_CurrentNode = new RShoulderFuzzySet(l_setname, l_from, l_to); 
	}

	/// <summary>
	/// Expects CMD_PREDICATE, a name and then an expression in braces, which becomes the
	/// predicate's Expression.
	/// </summary>
	void Predicate(out FuzzScript.INode p_PredicateNode) {
		FuzzScript.INode l_Node = null; 
		Expect(20);
		Expect(2);
		FuzzScript.FuzzyPredicate l_FuzzyPredicate = new FuzzyPredicate(t.val); 
		Expect(7);
		Expression(out l_Node);
		Expect(8);
		l_FuzzyPredicate.Expression = l_Node; 
		p_PredicateNode = l_FuzzyPredicate;
	}

	/// <summary>
	/// Folds terms from left to right with no precedence between AND and OR. For example, "a AND b
	/// OR c" gives OR(AND(a, b), c), and "a OR b AND c" gives AND(OR(a, b), c); parentheses are
	/// needed to group otherwise.
	/// </summary>
	void Expression(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null; 
		Term(out l_Node);
		while (la.kind == 5 || la.kind == 6) {
			FuzzScript.FuzzyOperator l_Operator = null;FuzzScript.INode l_Term2 = null; 
			Operator(out l_Operator);
			Term(out l_Term2);
			l_Operator.LeftNode = l_Node;
			l_Operator.RightNode = l_Term2;
			l_Node = l_Operator; 
		}
		p_CurrentNode = l_Node; 
	}

	/// <summary>
	/// Reads one or more rules, each starting with CMD_IF, and adds them as siblings of a plain
	/// Node in source order.
	/// </summary>
	void Rules(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.Node l_Rules = new FuzzScript.Node(); 
		FuzzScript.INode l_Rule = null; 
		Rule(out l_Rule);
		l_Rules.AddSibling(l_Rule); 
		while (la.kind == 15) {
			Rule(out l_Rule);
			l_Rules.AddSibling(l_Rule); 
		}
		p_CurrentNode = l_Rules; 
	}

	/// <summary>
	/// ConsequentExpression creates the FuzzyRule, so the antecedent parsed first is placed in the
	/// rule's reserved slot 0 only afterwards.
	/// </summary>
	void Rule(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Antecedent = null; FuzzScript.FuzzyRule l_FuzzyRule = null; 
		Expect(15);
		AntecedentExpression(out l_Antecedent);
		Expect(16);
		ConsequentExpression(out l_FuzzyRule);
		l_FuzzyRule.AntecedentExpression = l_Antecedent; 
		p_CurrentNode = l_FuzzyRule;
	}

	void AntecedentExpression(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null;  
		Expression(out l_Node);
		p_CurrentNode = l_Node;
	}

	void ConsequentExpression(out FuzzScript.FuzzyRule p_CurrentNode) {
		FuzzScript.FuzzyRule l_FuzzyRule = new FuzzScript.FuzzyRule();
		FuzzScript.INode l_ConsequentClause = null;
		
		ConsequentClause(out l_ConsequentClause);
		l_FuzzyRule.AddSibling(l_ConsequentClause);
		
		// Consequents are joined by the AND token (kind 5); for example, two joined clauses become
		// siblings 1 and 2, after the antecedent slot.
		while (la.kind == 5) {
			Get();
			ConsequentClause(out l_ConsequentClause);
			l_FuzzyRule.AddSibling(l_ConsequentClause);
			
		}
		p_CurrentNode = l_FuzzyRule;
	}

	/// <summary>
	/// After the variable name, an IS token and a set name give a set clause, while "=" (kind 27)
	/// and a number give an assignment clause. Anything else reports error 32 and yields null.
	/// </summary>
	void ConsequentClause(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null; 
		Expect(2);
		string l_name = t.val; 
		if (la.kind == 17) {
			Get();
			Expect(2);
			string l_set = t.val; 
			l_Node = new ConsequentSetClause(l_name, l_set); 
		} else if (la.kind == 27) {
			Get();
			Expect(1);
			l_Node = new ConsequentAssignmentClause(l_name, System.Convert.ToDouble(t.val, System.Globalization.CultureInfo.InvariantCulture)); 
		} else SynErr(32);
		p_CurrentNode = l_Node;
	}

	/// <summary>
	/// A term is one of three things: an expression in parentheses (kinds 11 and 12), a hedge
	/// applied to the term after it, or a clause. Hedges nest and bind tighter than AND and OR, so
	/// VERY NOT t becomes HedgeVery over HedgeNot over t.
	/// </summary>
	void Term(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null; 
		if (la.kind == 11) {
			Get();
			Expression(out l_Node);
			Expect(12);
		} else if (la.kind == 3 || la.kind == 4) {
			FuzzScript.INode l_Unary;FuzzScript.INode l_Term = null; 
			FuzzyHedge(out l_Unary);
			Term(out l_Term);
			// The operand term is added as the hedge's sibling.
			l_Unary.AddSibling(l_Term);  l_Node = l_Unary; 
		} else if (la.kind == 2 || la.kind == 28) {
			Clause(out l_Node);
		} else SynErr(33);
		p_CurrentNode = l_Node;
	}

	void Operator(out FuzzScript.FuzzyOperator p_CurrentNode) {
		FuzzScript.FuzzyOperator l_Node = null; 
		if (la.kind == 5) {
			Get();
			l_Node = new OperatorAnd(); 
		} else if (la.kind == 6) {
			Get();
			l_Node = new OperatorOr(); 
		} else SynErr(34);
		p_CurrentNode = l_Node;
	}

	void FuzzyHedge(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null;  
		if (la.kind == 3) {
			Get();
			l_Node = new FuzzScript.HedgeVery(); 
		} else if (la.kind == 4) {
			Get();
			l_Node = new FuzzScript.HedgeNot(); 
		} else SynErr(35);
		p_CurrentNode = l_Node;
	}

	/// <summary>
	/// A name between "&lt;" and "&gt;" (kinds 28 and 29) refers to a predicate; a name, IS and a
	/// set name form an antecedent set clause.
	/// </summary>
	void Clause(out FuzzScript.INode p_CurrentNode) {
		FuzzScript.INode l_Node = null; 
		if (la.kind == 28) {
			PredicateClause(out l_Node);
		} else if (la.kind == 2) {
			AntecedentSetClause(out l_Node);
		} else SynErr(36);
		p_CurrentNode = l_Node;
	}

	void PredicateClause(out FuzzScript.INode p_CurrentNode) {
		Expect(28);
		Expect(2);
		FuzzScript.PredicateClause l_Node = new PredicateClause(t.val); 
		Expect(29);
		p_CurrentNode = l_Node;
	}

	void AntecedentSetClause(out FuzzScript.INode p_CurrentNode) {
		Expect(2);
		string l_name = t.val; 
		Expect(17);
		Expect(2);
		string l_setname = t.val; FuzzScript.AntecedentSetClause l_Node = new AntecedentSetClause(l_name, l_setname); 
		p_CurrentNode = l_Node;
	}



	/// <summary>
	/// la starts as a blank token, so the first Get shifts it into t and reads the first real
	/// token. After the three sections, only EOF may follow.
	/// </summary>
	public void Parse() {
		la = new Token();
		la.val = "";		
		Get();
		FuzzScript();
		Expect(0);

	}
	
	/// <summary>
	/// There is one column for each kind from 0 to 31, and only row 0 is defined, holding just EOF.
	/// </summary>
	static readonly bool[,] set = {
		{T,x,x,x, x,x,x,x, x,x,x,x, x,x,x,x, x,x,x,x, x,x,x,x, x,x,x,x, x,x,x,x}

	};
} // end Parser

/// <summary>
/// Writes numbered syntax errors, free-text semantic errors and warnings to errorStream; count
/// grows for errors but not for warnings.
/// </summary>
public class Errors {
	public int count = 0;                                    // number of errors detected
	public System.IO.TextWriter errorStream = Console.Out;   // error messages go to this stream
	public string errMsgFormat = "-- line {0} col {1}: {2}"; // 0=line, 1=column, 2=text
	/// <summary>
	/// Codes 0 to 30 name the token kind that was expected, and 31 to 36 name the grammar choice
	/// that matched nothing; any other code prints as "error n".
	/// </summary>
	public void SynErr (int line, int col, int n) {
		string s;
		switch (n) {
			case 0: s = "EOF expected"; break;
			case 1: s = "number expected"; break;
			case 2: s = "ident expected"; break;
			case 3: s = "HEDGE_VERY expected"; break;
			case 4: s = "HEDGE_NOT expected"; break;
			case 5: s = "OP_AND expected"; break;
			case 6: s = "OP_OR expected"; break;
			case 7: s = "OPEN_CURLY expected"; break;
			case 8: s = "CLOSE_CURLY expected"; break;
			case 9: s = "OPEN_SQUARE expected"; break;
			case 10: s = "CLOSE_SQUARE expected"; break;
			case 11: s = "OPEN_BRACE expected"; break;
			case 12: s = "CLOSE_BRACE expected"; break;
			case 13: s = "PARAM_DELIM expected"; break;
			case 14: s = "RULE_DELIM expected"; break;
			case 15: s = "CMD_IF expected"; break;
			case 16: s = "CMD_THEN expected"; break;
			case 17: s = "CMD_IS expected"; break;
			case 18: s = "CMD_RULEBASE expected"; break;
			case 19: s = "CMD_PREDICATES expected"; break;
			case 20: s = "CMD_PREDICATE expected"; break;
			case 21: s = "CMD_INPUTVARIABLE expected"; break;
			case 22: s = "CMD_OUTPUTVARIABLE expected"; break;
			case 23: s = "CMD_KNOWLEDGEBASE expected"; break;
			case 24: s = "CMD_SETTRIANGULAR expected"; break;
			case 25: s = "CMD_SETLSHOULDER expected"; break;
			case 26: s = "CMD_SETRSHOULDER expected"; break;
			case 27: s = "\"=\" expected"; break;
			case 28: s = "\"<\" expected"; break;
			case 29: s = "\">\" expected"; break;
			case 30: s = "??? expected"; break;
			case 31: s = "invalid FuzzySet"; break;
			case 32: s = "invalid ConsequentClause"; break;
			case 33: s = "invalid Term"; break;
			case 34: s = "invalid Operator"; break;
			case 35: s = "invalid FuzzyHedge"; break;
			case 36: s = "invalid Clause"; break;

			default: s = "error " + n; break;
		}
		errorStream.WriteLine(errMsgFormat, line, col, s);
		count++;
	}

	public void SemErr (int line, int col, string s) {	
		errorStream.WriteLine(errMsgFormat, line, col, s);
		count++;
	}
	
	/// <summary>
	/// Without a position, the message is written as it stands rather than through errMsgFormat.
	/// </summary>
	public void SemErr (string s) {
		errorStream.WriteLine(s);
		count++;
	}
	
	public void Warning (int line, int col, string s) {	
		errorStream.WriteLine(errMsgFormat, line, col, s);
	}
	
	public void Warning(string s) {
		errorStream.WriteLine(s);
	}
} // Errors

public class FatalError: Exception {
	public FatalError(string m): base(m) {}
}
