/*
 * Saves a programmable block's state: its program text, a storage string, a default run argument
 * and a list of text panel data, each tagged with a fixed protobuf member number.
 * GetTextPanelsData overrides the base lookup to prefer this class's own panel list and falls back
 * to the inherited TextPanelsNew when that list is null. One nested accessor class per field gets
 * or sets the field on an owner passed by reference, so member-based code can reach each value
 * without naming the field.
 */
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Serialization;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage;
using VRage.Game.ObjectBuilders;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_MyProgrammableBlock : MyObjectBuilder_FunctionalBlock
    {
        /// <summary>
        /// Tag 1 is this field's protobuf key; the keys 1, 4, 7 and 10 must stay fixed for saved
        /// blocks to load back into the right fields.
        /// </summary>
        [ProtoMember(1)]
        [Serialize(MyObjectFlags.Nullable)]
        public string Program;
        /// <summary>
        /// Unlike the other string fields this one starts initialized rather than null and carries
        /// no Nullable flag.
        /// </summary>
        [ProtoMember(4)]
        public string Storage = "";
        /// <summary>
        /// The Nullable flag allows this argument to be saved as null when none is set.
        /// </summary>
        [ProtoMember(7)]
        [Serialize(MyObjectFlags.Nullable)]
        public string DefaultRunArgument;
        /// <summary>
        /// A nullable list, so a block can save without its own panel data; GetTextPanelsData then
        /// falls back to the inherited list.
        /// </summary>
        [ProtoMember(10)]
        [Serialize(MyObjectFlags.Nullable)]
        public List<VRage.Game.ObjectBuilders.MySerializedTextPanelData> TextPanels;

        public override System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData> GetTextPanelsData()
        {
            // With TextPanels set, that list is returned even if TextPanelsNew also holds panels;
            // with TextPanels null, TextPanelsNew is returned as it is, so the result is null only
            // when both are null.
            return TextPanels ?? TextPanelsNew;
        }

        /// <summary>
        /// Each of these accessor classes reads and writes one field directly, with no checks or
        /// copying.
        /// </summary>
        protected class Program_Accessor
            : IMemberAccessor<MyObjectBuilder_MyProgrammableBlock, System.String>
        {
            public Program_Accessor()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_MyProgrammableBlock owner, in System.String value)
            {
                owner.Program = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_MyProgrammableBlock owner, out System.String value)
            {
                value = owner.Program;
            }
        }

        protected class Storage_Accessor
            : IMemberAccessor<MyObjectBuilder_MyProgrammableBlock, System.String>
        {
            public Storage_Accessor()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_MyProgrammableBlock owner, in System.String value)
            {
                // Assigning null here is possible even though the field starts initialized, since
                // the setter does not check the value.
                owner.Storage = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_MyProgrammableBlock owner, out System.String value)
            {
                value = owner.Storage;
            }
        }

        /// <summary>
        /// Reads and writes DefaultRunArgument, which may be null.
        /// </summary>
        protected class DefaultRunArgument_Accessor
            : IMemberAccessor<MyObjectBuilder_MyProgrammableBlock, System.String>
        {
            public DefaultRunArgument_Accessor()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_MyProgrammableBlock owner, in System.String value)
            {
                owner.DefaultRunArgument = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_MyProgrammableBlock owner, out System.String value)
            {
                value = owner.DefaultRunArgument;
            }
        }

        /// <summary>
        /// Gets and sets only TextPanels, not the combined result of GetTextPanelsData, so a null
        /// read here does not mean the block has no panel data.
        /// </summary>
        protected class TextPanels_Accessor
            : IMemberAccessor<MyObjectBuilder_MyProgrammableBlock, System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData>>
        {
            public TextPanels_Accessor()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_MyProgrammableBlock owner, in System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData> value)
            {
                // Stores the list reference, so later changes by the caller are visible in the
                // builder.
                owner.TextPanels = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_MyProgrammableBlock owner, out System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData> value)
            {
                value = owner.TextPanels;
            }
        }
    }
}
