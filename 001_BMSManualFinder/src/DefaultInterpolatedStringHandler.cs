/*
 * Collects literal and formatted pieces into one StringBuilder and returns the joined text.
 * ToStringAndClear empties the builder so the same instance can be reused, while ToString leaves
 * the content in place.
 */
using System.Text;

namespace BMSManualFinder
{
    public class DefaultInterpolatedStringHandler
    {
        private readonly StringBuilder _builder;

        public DefaultInterpolatedStringHandler(int literalLength, int formattedCount)
        {
            // The initial capacity is the literal length plus 16 characters per formatted value,
            // so 10 literal characters and 2 values reserve 42.
            _builder = new StringBuilder(literalLength + formattedCount * 16);
        }

        public void AppendLiteral(string literal)
        {
            _builder.Append(literal);
        }

        public void AppendFormatted(string formatted)
        {
            _builder.Append(formatted);
        }

        public void AppendFormatted(object formatted)
        {
            _builder.Append(formatted);
        }

        public void AppendFormatted<T>(T formatted)
        {
            // A null argument passes null to Append, which adds nothing.
            _builder.Append(formatted?.ToString());
        }

        public string ToStringAndClear()
        {
            string text = _builder.ToString();
            _builder.Clear();
            return text;
        }

        public override string ToString()
        {
            return _builder.ToString();
        }
    }
}
