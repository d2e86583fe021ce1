// Engine stand-in: names the builder an entity class is made from.
using System;

namespace VRage.Game.Entity
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MyEntityTypeAttribute : Attribute
    {
        public readonly Type ObjectBuilderType;

        public readonly bool IsMain;

        public MyEntityTypeAttribute(Type objectBuilderType, bool mainBuilder = true)
        {
            ObjectBuilderType = objectBuilderType;
            IsMain = mainBuilder;
        }
    }
}
