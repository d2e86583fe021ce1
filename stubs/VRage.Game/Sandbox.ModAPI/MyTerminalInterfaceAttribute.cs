// Engine stand-in: names the mod interfaces a block class offers.
using System;

namespace Sandbox.ModAPI
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class MyTerminalInterfaceAttribute : Attribute
    {
        public MyTerminalInterfaceAttribute(params Type[] interfaces) => Interfaces = interfaces;

        public Type[] Interfaces { get; }
    }
}
