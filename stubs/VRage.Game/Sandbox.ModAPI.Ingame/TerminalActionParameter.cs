// Engine stand-in: a parameter of a terminal action: a value and its type.
using System;

namespace Sandbox.ModAPI.Ingame
{
    public partial struct TerminalActionParameter
    {
        public object Value { get; private set; }
        public TypeCode TypeCode => Value == null ? TypeCode.Empty : Type.GetTypeCode(Value.GetType());
        public bool IsEmpty => Value == null;

        public static TerminalActionParameter Get(object value) => new TerminalActionParameter { Value = value };
    }
}
