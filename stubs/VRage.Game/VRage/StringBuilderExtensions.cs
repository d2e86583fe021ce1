// Engine stand-in: appends one builder to another.
using System.Text;

namespace VRage
{
    public static partial class StringBuilderExtensions
    {
        public static StringBuilder AppendStringBuilder(this StringBuilder self, StringBuilder other) => self.Append(other);
    }
}
