/*
 * Runs the Scanner over short texts wrapped by Script.Write and reads tokens one at a time. Each
 * token's kind is checked against the Parser constants and, where it matters, its text and
 * position.
 */
using Xunit;

namespace FuzzScript.Tests
{
    public class ScannerTests
    {
        [Fact]
        public void KeywordsMatchInAnyCase()
        {
            // Mixed-case keywords still map to their keyword kinds. not_a_keyword begins with the
            // keyword NOT yet scans as one identifier, with its text kept as written.
            Scanner scanner = new Scanner(Script.Write("if Then iS SetTriangular not_a_keyword"));

            Assert.Equal(Parser._CMD_IF, scanner.Scan().kind);
            Assert.Equal(Parser._CMD_THEN, scanner.Scan().kind);
            Assert.Equal(Parser._CMD_IS, scanner.Scan().kind);
            Assert.Equal(Parser._CMD_SETTRIANGULAR, scanner.Scan().kind);
            Token ident = scanner.Scan();
            Assert.Equal(Parser._ident, ident.kind);
            Assert.Equal("not_a_keyword", ident.val);
            // After the last token, Scan returns EOF.
            Assert.Equal(Parser._EOF, scanner.Scan().kind);
        }

        [Fact]
        public void NumbersTakeASignAndAFraction()
        {
            Scanner scanner = new Scanner(Script.Write("[-90,\n 0.25]"));

            Assert.Equal(Parser._OPEN_SQUARE, scanner.Scan().kind);
            Token negative = scanner.Scan();
            Assert.Equal(Parser._number, negative.kind);
            // The minus sign belongs to the number token, so -90 is one token rather than a sign
            // followed by digits.
            Assert.Equal("-90", negative.val);
            Assert.Equal(Parser._PARAM_DELIM, scanner.Scan().kind);
            Token fraction = scanner.Scan();
            Assert.Equal(Parser._number, fraction.kind);
            Assert.Equal("0.25", fraction.val);
            Assert.Equal(2, fraction.line);
            Assert.Equal(2, fraction.col);
        }

        [Fact]
        public void UnknownCharacterIsItsOwnKind()
        {
            Scanner scanner = new Scanner(Script.Write("a $ -"));

            scanner.Scan();
            Token unknown = scanner.Scan();
            // A character that fits no token gets kind maxT, with the character as its text. The
            // lone minus at the end has no digit after it and gets the same kind.
            Assert.Equal(Parser.maxT, unknown.kind);
            Assert.Equal("$", unknown.val);
            Assert.Equal(Parser.maxT, scanner.Scan().kind);
        }
    }
}
