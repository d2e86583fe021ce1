// Engine stand-in: names the type an entity component is stored under in its container (and other types it answers to).
using System;

namespace VRage.Game.Components
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MyComponentTypeAttribute : Attribute
    {
        public readonly Type ComponentType;

        public readonly Type[] OtherTypes;

        public MyComponentTypeAttribute(Type componentType, params Type[] otherTypes)
        {
            ComponentType = componentType;
            OtherTypes = otherTypes;
        }
    }
}
