// Engine stand-in: names the builder a cube block class is made from.
using System;

namespace Sandbox.Game.Entities.Cube
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MyCubeBlockTypeAttribute : Attribute
    {
        public readonly Type ObjectBuilderType;

        public MyCubeBlockTypeAttribute(Type objectBuilderType)
        {
            ObjectBuilderType = objectBuilderType;
        }
    }
}
