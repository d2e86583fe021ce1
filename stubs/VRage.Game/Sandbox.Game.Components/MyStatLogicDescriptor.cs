// Engine stand-in: names a stat logic class, by which a stat component's definition lists it among its scripts.
using System;

namespace Sandbox.Game.Components
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class MyStatLogicDescriptor : Attribute
    {
        public string Name;

        public MyStatLogicDescriptor(string componentName)
        {
            Name = componentName;
        }
    }
}
