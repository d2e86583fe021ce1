// Engine stand-in: a synced value of an entity or component; offline, this machine is the server and every value is its own.
using System;
using System.Reflection;

namespace VRage.Sync
{
    public abstract partial class SyncBase
    {
        public event Action<SyncBase> ValueChanged;

        protected void RaiseValueChanged() => ValueChanged?.Invoke(this);

        /// <summary>Creates each Sync field of an entity or component that is still null, as the engine does when it makes one.</summary>
        public static void CreateFields(object owner)
        {
            for (Type type = owner.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(SyncBase).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.GetValue(owner) == null)
                        field.SetValue(owner, Activator.CreateInstance(field.FieldType));
                }
            }
        }
    }
}
