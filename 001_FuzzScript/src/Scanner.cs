using System.Collections.Generic;
using System.IO;
using System.Text;

public class Token {
	public int kind;    // token kind, one of Parser's constants
	public string val;  // token text as written
	public int line;    // line of the first character, from 1
	public int col;     // column of the first character, from 1
}

/// <summary>
/// Hands out the bytes of a file one at a time, and EOF after the last one.
/// </summary>
public class Buffer {
	public const int EOF = char.MaxValue + 1;

	byte[] m_Bytes;
	int m_iPos;

	public Buffer(string fileName) {
		m_Bytes = File.ReadAllBytes(fileName);
	}

	/// <summary>
	/// Continues reading where b stands.
	/// </summary>
	protected Buffer(Buffer b) {
		m_Bytes = b.m_Bytes;
		m_iPos = b.m_iPos;
	}

	public virtual int Read() {
		return m_iPos < m_Bytes.Length ? m_Bytes[m_iPos++] : EOF;
	}
}

/// <summary>
/// Splits a rule file into tokens for Parser. Keywords are matched in any case; an unknown
/// character becomes a token of kind maxT, which the Parser reports.
/// </summary>
public class Scanner {
	static readonly Dictionary<string, int> keywords = new Dictionary<string, int> {
		{"VERY", Parser._HEDGE_VERY}, {"NOT", Parser._HEDGE_NOT}, {"AND", Parser._OP_AND}, {"OR", Parser._OP_OR},
		{"IF", Parser._CMD_IF}, {"THEN", Parser._CMD_THEN}, {"IS", Parser._CMD_IS},
		{"RULEBASE", Parser._CMD_RULEBASE}, {"PREDICATES", Parser._CMD_PREDICATES}, {"PREDICATE", Parser._CMD_PREDICATE},
		{"INPUTVARIABLE", Parser._CMD_INPUTVARIABLE}, {"OUTPUTVARIABLE", Parser._CMD_OUTPUTVARIABLE},
		{"KNOWLEDGEBASE", Parser._CMD_KNOWLEDGEBASE}, {"SETTRIANGULAR", Parser._CMD_SETTRIANGULAR},
		{"SETLSHOULDER", Parser._CMD_SETLSHOULDER}, {"SETRSHOULDER", Parser._CMD_SETRSHOULDER}
	};
	const string symbols = "{}[](),;=<>";   // kinds 7 to 14, then 27 to 29

	Buffer buffer;
	int ch;          // current character
	int line = 1;    // position of ch
	int col = 0;

	public Scanner(string fileName) {
		buffer = new UTF8Buffer(new Buffer(fileName));
		NextCh();
	}

	void NextCh() {
		if (ch == '\n') { line++; col = 0; }
		ch = buffer.Read();
		col++;
	}

	bool IsDigit() { return ch >= '0' && ch <= '9'; }

	bool IsLetter() { return ch < Buffer.EOF && char.IsLetter((char)ch); }

	void ReadDigits(StringBuilder sb) {
		while (IsDigit()) { sb.Append((char)ch); NextCh(); }
	}

	public Token Scan() {
		while (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n') NextCh();
		Token t = new Token();
		t.line = line; t.col = col;
		StringBuilder sb = new StringBuilder();
		if (ch == Buffer.EOF) {
			t.kind = Parser._EOF;
		} else if (IsLetter()) {
			while (IsLetter() || IsDigit() || ch == '_') { sb.Append((char)ch); NextCh(); }
			if (!keywords.TryGetValue(sb.ToString().ToUpperInvariant(), out t.kind)) t.kind = Parser._ident;
		} else if (IsDigit() || ch == '-') {
			sb.Append((char)ch); NextCh();
			t.kind = sb[0] == '-' && !IsDigit() ? Parser.maxT : Parser._number;
			ReadDigits(sb);
			if (t.kind == Parser._number && ch == '.') { sb.Append('.'); NextCh(); ReadDigits(sb); }
		} else {
			int i = ch < Buffer.EOF ? symbols.IndexOf((char)ch) : -1;
			t.kind = i < 0 ? Parser.maxT : i < 8 ? Parser._OPEN_CURLY + i : 27 + i - 8;
			sb.Append((char)ch); NextCh();
		}
		t.val = sb.ToString();
		return t;
	}
}
