// Engine stand-in: the builder base of items.
using VRage.Game;
using VRage.Network;
using VRage.Utils;

namespace VRage.ObjectBuilders
{
    public class MyObjectBuilder_PhysicalObject : MyObjectBuilder_Base
    {
        public MyItemFlags Flags;

        public virtual bool CanStack(MyObjectBuilder_PhysicalObject a) => a != null && CanStack(a.TypeId, a.SubtypeId, a.Flags);

        public bool CanStack(MyObjectBuilderType typeId, MyStringHash subtypeId, MyItemFlags flags) => typeId == TypeId && subtypeId == SubtypeId && flags == Flags;

        public virtual MyObjectBuilder_PhysicalObject GetInstanceOnStackSplit() => null;

        public class __n413a58639c4401c6ab415b35 : IMemberAccessor<MyObjectBuilder_PhysicalObject, MyItemFlags> { }
        public class __n59aa266c2ce0487bd94b09cc : IMemberAccessor<MyObjectBuilder_PhysicalObject, float?> { }
    }
}
