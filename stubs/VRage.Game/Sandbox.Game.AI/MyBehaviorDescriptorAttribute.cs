// Engine stand-in: names the behaviour a bot actions class carries out, and the bot logic class it runs with.
using System;

namespace Sandbox.Game.AI
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MyBehaviorDescriptorAttribute : Attribute
    {
        public readonly string Name;

        public MyBehaviorDescriptorAttribute(string name) => Name = name;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BehaviorActionImplAttribute : Attribute
    {
        public readonly Type ImplLogicType;

        public BehaviorActionImplAttribute(Type logicType) => ImplLogicType = logicType;
    }
}
