/*
 * Describes the saved and replicated state of a signal light block. The class declares no fields
 * of its own, so it carries only what MyObjectBuilder_CubeBlock and MyObjectBuilder_Base hold. Its
 * nested accessor classes restate the inherited member accessors with MyObjectBuilder_SignalLight
 * as the owner type, so VRage.Network reaches each member through an IMemberAccessor typed to this
 * class. InstanceActivator hands out blank instances through either IActivator interface.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// [ProtoContract] makes protobuf-net treat the class as a contract type. XmlSerializerAssembly
    /// tells XmlSerializer to load its serializer from the named prebuilt assembly rather than
    /// generate one at run time.
    /// </summary>
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SignalLight : MyObjectBuilder_CubeBlock
    {
        /// <summary>
        /// Every accessor below has an empty body, so all of its work is inherited from the named
        /// nested class of MyObjectBuilder_CubeBlock or MyObjectBuilder_Base. The only addition is
        /// the IMemberAccessor declaration, whose first type argument is this class and whose
        /// second is the member's value type, here long.
        /// </summary>
        protected new class CubeBlockLongAccessor1 : MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, long>
        {
        }
        /// <summary>
        /// The suffixes 1 and 2 only keep the names distinct. Which member each string accessor
        /// reaches is fixed by the base class it extends, so keep each derived class paired with
        /// the same base when editing.
        /// </summary>
        protected new class CubeBlockStringAccessor1 : MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, string>
        {
        }
        protected new class CubeBlockVector3IAccessor : MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, SerializableVector3I>
        {
        }
        protected new class CubeBlockQuaternionAccessor1 : MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, VRage.SerializableQuaternion>
        {
        }
        protected new class CubeBlockFloatAccessor1 : MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, float>
        {
        }
        protected new class CubeBlockFloatAccessor2 : MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, float>
        {
        }
        protected new class CubeBlockOrientationAccessor : MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, VRage.Game.SerializableBlockOrientation>
        {
        }
        /// <summary>
        /// The second type argument can be a whole object builder, as MyObjectBuilder_Inventory is
        /// here. The member it reaches then nests another builder inside this one.
        /// </summary>
        protected new class CubeBlockInventoryAccessor : MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, MyObjectBuilder_Inventory>
        {
        }
        protected new class CubeBlockVector3Accessor : MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, VRage.SerializableVector3>
        {
        }
        protected new class CubeBlockStringAccessor2 : MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, string>
        {
        }
        protected new class CubeBlockStockpileAccessor : MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, MyObjectBuilder_ConstructionStockpile>
        {
        }
        protected new class CubeBlockLongAccessor2 : MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, long>
        {
        }
        protected new class CubeBlockLongAccessor3 : MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, long>
        {
        }
        protected new class CubeBlockShareModeAccessor : MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, VRage.Game.MyOwnershipShareModeEnum>
        {
        }
        protected new class CubeBlockFloatAccessor3 : MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, float>
        {
        }
        protected new class CubeBlockSubBlocksAccessor : MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, MyObjectBuilder_CubeBlock.MySubBlockId[]>
        {
        }
        protected new class CubeBlockIntAccessor1 : MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, int>
        {
        }
        /// <summary>
        /// The value type is the nullable SerializableDefinitionId?, so the member this accessor
        /// reaches can be null, unlike the plain value types around it.
        /// </summary>
        protected new class CubeBlockDefinitionIdAccessor : MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, SerializableDefinitionId?>
        {
        }
        protected new class CubeBlockIntAccessor2 : MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, int>
        {
        }
        protected new class CubeBlockFloatAccessor4 : MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, float>
        {
        }
        protected new class CubeBlockComponentContainerAccessor : MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, MyObjectBuilder_ComponentContainer>
        {
        }
        /// <summary>
        /// Accessors built on MyObjectBuilder_Base cover the two string-hash and two string
        /// members. All five builders in these files declare them the same way, with only the owner
        /// type changed.
        /// </summary>
        protected new class BaseStringHashAccessor1 : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor1 : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, string>
        {
        }
        protected new class CubeBlockQuaternionAccessor2 : MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, VRage.SerializableQuaternion>
        {
        }
        protected new class BaseStringHashAccessor2 : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor2 : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectBuilder_SignalLight, string>
        {
        }

        /// <summary>
        /// Both CreateInstance methods are explicit interface members, so they can be called only
        /// through an IActivator or IActivator&lt;MyObjectBuilder_SignalLight&gt; reference. Each
        /// call runs the parameterless constructor and returns a separate new object.
        /// </summary>
        class InstanceActivator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_SignalLight>
        {
            /// <summary>
            /// Returns object, so the caller must cast the result, but its run-time type is still
            /// MyObjectBuilder_SignalLight.
            /// </summary>
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SignalLight();
            }

            /// <summary>
            /// Returns the same kind of instance already typed. The activator keeps no state, so
            /// calls leave nothing behind.
            /// </summary>
            MyObjectBuilder_SignalLight VRage.Network.IActivator<MyObjectBuilder_SignalLight>.CreateInstance()
            {
                return new MyObjectBuilder_SignalLight();
            }
        }

    }
}
