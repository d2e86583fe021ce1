// Engine stand-in: names the model dummies a use object class serves (the host finds the classes by it).
using System;

namespace VRage.Game.Entity.UseObject
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MyUseObjectAttribute : Attribute
    {
        public readonly string Name;

        public MyUseObjectAttribute(string name) => Name = name;
    }
}
