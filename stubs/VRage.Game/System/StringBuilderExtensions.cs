// Engine stand-in: appends a number to a text.
using System.Text;

namespace System
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendInt32(this StringBuilder builder, int number) => builder.Append(number);
    }
}
