// Engine stand-in: names the builder an entity component is made from.
using System;

namespace VRage.Game.Components
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MyComponentBuilderAttribute : Attribute
    {
        public readonly Type ObjectBuilderType;

        public readonly bool IsMain;

        public MyComponentBuilderAttribute(Type objectBuilderType, bool mainBuilder = true)
        {
            ObjectBuilderType = objectBuilderType;
            IsMain = mainBuilder;
        }
    }
}
