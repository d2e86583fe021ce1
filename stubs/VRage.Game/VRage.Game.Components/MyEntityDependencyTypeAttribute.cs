// Engine stand-in: names the entity type an entity component needs.
using System;

namespace VRage.Game.Components
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MyEntityDependencyTypeAttribute : Attribute
    {
        public readonly Type EntityType;

        public MyEntityDependencyTypeAttribute(Type entityType)
        {
            EntityType = entityType;
        }
    }
}
