/*
 * Holds the saved state of an event controller block: its toolbar, a numeric threshold, an
 * AND-gate flag, the selected event, a condition-invert flag and the entity ids of the selected
 * blocks. Each nested accessor class gives direct Set and Get access to one of these fields
 * through IMemberAccessor, taking the builder by ref. Remap rewrites the stored entity ids through
 * the supplied helper in a fixed order: first the base builder, then the selected block list, then
 * the toolbar.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ModAPI;
using VRage.Network;
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public partial class MyObjectBuilder_EventControllerBlock : MyObjectBuilder_FunctionalBlock
    {
        /// <summary>
        /// The protobuf tags here are 1, 3, 5, 7, 9 and 11 and do not follow declaration order; the
        /// tag number, not the position, identifies each field in stored data, so renumbering
        /// breaks reading data written with the old numbers.
        /// </summary>
        [ProtoMember(1)]
        public MyObjectBuilder_Toolbar Toolbar;
        [ProtoMember(3)]
        public float Threshold;
        [ProtoMember(5)]
        public bool ANDGate;
        /// <summary>
        /// Starts as an empty list, so a newly constructed builder can be enumerated by Remap; each
        /// entry is an entity id.
        /// </summary>
        [ProtoMember(9)]
        public MySerializableList<long> SelectedBlocks = new MySerializableList<long>();
        /// <summary>
        /// Stored as a long, but Remap does not pass it through the remap helper, so it is not
        /// rewritten when ids are remapped.
        /// </summary>
        [ProtoMember(7)]
        public long SelectedEvent;
        [ProtoMember(11)]
        public bool ConditionInvert;

        /// <summary>
        /// Reads and writes Toolbar directly, with the owner passed by ref and the value by in, and
        /// both methods are marked for aggressive inlining. The other accessor classes follow the
        /// same pattern for one field each.
        /// </summary>
        protected class ToolbarAccessor : IMemberAccessor<MyObjectBuilder_EventControllerBlock, MyObjectBuilder_Toolbar>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventControllerBlock owner, in MyObjectBuilder_Toolbar value)
            {
                owner.Toolbar = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventControllerBlock owner, out MyObjectBuilder_Toolbar value)
            {
                value = owner.Toolbar;
            }
        }

        protected class ThresholdAccessor : IMemberAccessor<MyObjectBuilder_EventControllerBlock, float>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventControllerBlock owner, in float value)
            {
                owner.Threshold = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventControllerBlock owner, out float value)
            {
                value = owner.Threshold;
            }
        }

        protected class ANDGateAccessor : IMemberAccessor<MyObjectBuilder_EventControllerBlock, bool>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventControllerBlock owner, in bool value)
            {
                owner.ANDGate = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventControllerBlock owner, out bool value)
            {
                value = owner.ANDGate;
            }
        }

        protected class SelectedEventAccessor : IMemberAccessor<MyObjectBuilder_EventControllerBlock, long>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventControllerBlock owner, in long value)
            {
                owner.SelectedEvent = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventControllerBlock owner, out long value)
            {
                value = owner.SelectedEvent;
            }
        }

        protected class SelectedBlocksAccessor : IMemberAccessor<MyObjectBuilder_EventControllerBlock, MySerializableList<long>>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventControllerBlock owner, in MySerializableList<long> value)
            {
                owner.SelectedBlocks = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventControllerBlock owner, out MySerializableList<long> value)
            {
                value = owner.SelectedBlocks;
            }
        }

        protected class ConditionInvertAccessor : IMemberAccessor<MyObjectBuilder_EventControllerBlock, bool>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventControllerBlock owner, in bool value)
            {
                owner.ConditionInvert = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventControllerBlock owner, out bool value)
            {
                value = owner.ConditionInvert;
            }
        }

        /// <summary>
        /// Remaps the entity ids held by this builder. SelectedBlocks and Toolbar must both be
        /// non-null, because each is dereferenced without a check.
        /// </summary>
        public override void Remap(IMyRemapHelper remapHelper)
        {
            base.Remap(remapHelper);
            // Builds a fresh list and then replaces the field with it, so any other holder of the
            // old list keeps the un-remapped ids. Order and duplicates carry over: for example,
            // ids [10, 10, 20] become [m(10), m(10), m(20)], where m is the helper's mapping.
            MySerializableList<long> mySerializableList = new MySerializableList<long>();
            foreach (long selectedBlock in SelectedBlocks)
            {
                mySerializableList.Add(remapHelper.RemapEntityId(selectedBlock));
            }
            SelectedBlocks = mySerializableList;
            // The toolbar's own ids are handed to its Remap with the same helper, after the block
            // list is done.
            Toolbar.Remap(remapHelper);
        }
    }
}
