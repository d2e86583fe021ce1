/*
 * Holds the saved state of a component with several text panels as one nullable list of panel
 * data, stored as protobuf member 1. A nested accessor class gets and sets that list on an owner
 * passed by reference, for code that works with members through IMemberAccessor instead of the
 * field itself.
 */
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using System;
using VRage;
using VRage.Game.ObjectBuilders;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_MultiTextPanelComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// The protobuf tag 1 identifies this list in saved data, so changing it would stop older
        /// data from loading into this field; the Nullable flag lets the serializer write a null
        /// list.
        /// </summary>
        [ProtoMember(1)]
        [Serialize(MyObjectFlags.Nullable)]
        public List<MySerializedTextPanelData> TextPanelsContents;

        protected class TextPanelsContents_Accessor
            : IMemberAccessor<MyObjectBuilder_MultiTextPanelComponent, System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData>>
        {
            public TextPanelsContents_Accessor()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_MultiTextPanelComponent owner, in System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData> value)
            {
                // Stores the reference as given, so the builder and the caller share one list
                // instance.
                owner.TextPanelsContents = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_MultiTextPanelComponent owner, out System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData> value)
            {
                // Hands back the same list reference, or null if none was set, so changes made
                // through it show up in the builder.
                value = owner.TextPanelsContents;
            }
        }
    }
}
