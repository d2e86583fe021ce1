/*
 * Defines the builder for a character discovery component as a subclass of the component base
 * builder, with no members of its own and the same protobuf-net and XmlSerializer markings as the
 * other builders. Five empty nested accessor classes tie it to inherited members, one to the
 * component base and four to the root builder. A private Activator creates blank instances through
 * either IActivator interface.
 */
#region Using

using System;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRageMath;
using VRage.ModAPI;
using VRage.Sync;
using VRage.Utils;
using System.Xml.Serialization;
using VRage.Library.Utils;
using VRage.Collections;

#endregion

namespace ObjectBuilders.Discovery
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_CharacterDiscoveryComponent : VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentBase
    {
        #region Sync Accessors
        /// <summary>
        /// m_enabled is the only accessor bound to MyObjectBuilder_ComponentBase, with a bool value
        /// type; the four after it bind to MyObjectBuilder_Base.
        /// </summary>
        protected class m_enabled_3416 : VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentBase.__n41898e08d708e77ba91aba4b, IMemberAccessor<MyObjectBuilder_CharacterDiscoveryComponent, System.Boolean> { }
        protected class Id_3417 : VRage.ObjectBuilders.MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_CharacterDiscoveryComponent, VRage.Utils.MyStringHash> { }
        protected class SubtypeName_3418 : VRage.ObjectBuilders.MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_CharacterDiscoveryComponent, System.String> { }
        protected class SubtypeId_3419 : VRage.ObjectBuilders.MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_CharacterDiscoveryComponent, VRage.Utils.MyStringHash> { }
        protected class Name_3420 : VRage.ObjectBuilders.MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_CharacterDiscoveryComponent, System.String> { }
        #endregion

        class Activator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_CharacterDiscoveryComponent>
        {
            /// <summary>
            /// Each CreateInstance call, through either interface, constructs a fresh builder with
            /// the parameterless constructor; nothing is cached.
            /// </summary>
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_CharacterDiscoveryComponent();
            }

            MyObjectBuilder_CharacterDiscoveryComponent VRage.Network.IActivator<MyObjectBuilder_CharacterDiscoveryComponent>.CreateInstance()
            {
                return new MyObjectBuilder_CharacterDiscoveryComponent();
            }
        }
    }
}
