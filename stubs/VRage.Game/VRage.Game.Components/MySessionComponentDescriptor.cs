// Engine stand-in: marks a session component: its update order, priority and builder.
using System;

namespace VRage.Game.Components
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MySessionComponentDescriptor : Attribute
    {
        public MyUpdateOrder UpdateOrder;

        public int Priority;

        public Type ObjectBuilderType;

        public Type ComponentType;

        public bool IsRequiredByGame;

        public MySessionComponentDescriptor(MyUpdateOrder updateOrder, int priority = 1000, Type type = null, Type registrationType = null, bool isRequiredByGame = false)
        {
            UpdateOrder = updateOrder;
            Priority = priority;
            ObjectBuilderType = type;
            ComponentType = registrationType;
            IsRequiredByGame = isRequiredByGame;
        }
    }
}
