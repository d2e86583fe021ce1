/*
 * Defines the builder for a safe zone block as a subclass of the functional block builder, adding
 * no members of its own and marked for protobuf-net and XmlSerializer. Its empty nested accessor
 * classes follow the inheritance chain upward, from MyObjectBuilder_FunctionalBlock through
 * MyObjectBuilder_TerminalBlock and MyObjectBuilder_CubeBlock to MyObjectBuilder_Base. Each one
 * pairs this type with an inherited member's value type through IMemberAccessor. A private
 * Activator supplies new blank instances to code holding only an IActivator reference.
 */
#region Using

using System;
using System.Collections.Generic;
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

namespace ObjectBuilders.SafeZone
{
    /// <summary>
    /// The XmlSerializerAssembly name matches the one on the package and discovery builders, so all
    /// three depend on a single pregenerated serializer assembly. Renaming it means changing every
    /// such attribute together.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SafeZoneBlock : MyObjectBuilder_FunctionalBlock
    {
        #region Sync Accessors
        /// <summary>
        /// Only the first two accessors bind to the functional block base: m_enabled with a bool
        /// and m_PreserveOriginalTextureIDs with a List of MySerializedTextPanelData.
        /// </summary>
        protected class m_enabled_3241 : VRage.Game.MyObjectBuilder_FunctionalBlock.__ne9af47dcae5420606c4d7918, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Boolean> { }
        protected class m_PreserveOriginalTextureIDs_3242 : VRage.Game.MyObjectBuilder_FunctionalBlock.__n717fab2ee49c93c993503bb3, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Collections.Generic.List<VRage.Game.ObjectBuilders.MySerializedTextPanelData>> { }
        /// <summary>
        /// The next seven bind to MyObjectBuilder_TerminalBlock. m_CustomName takes a string and
        /// m_DetailedInfoType takes an int, while the other five take bool.
        /// </summary>
        protected class m_CustomName_3243 : VRage.Game.MyObjectBuilder_TerminalBlock.__n2d9cc619c53fdcb7a0a27690, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.String> { }
        protected class m_ShowOnTerminal_3244 : VRage.Game.MyObjectBuilder_TerminalBlock.__n1d7e8b4ca6b854a1e14f651c, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Boolean> { }
        protected class m_showInToolbarConfig_3245 : VRage.Game.MyObjectBuilder_TerminalBlock.__ne9effd29f84e535728fc50b7, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Boolean> { }
        protected class m_showInInventory_3246 : VRage.Game.MyObjectBuilder_TerminalBlock.__nff7c93b3d27992c7f4a23a9f, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Boolean> { }
        protected class m_ShowOnHUD_3247 : VRage.Game.MyObjectBuilder_TerminalBlock.__n259a17dce38aa56e5705127c, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Boolean> { }
        protected class m_DetailedInfoType_3248 : VRage.Game.MyObjectBuilder_TerminalBlock.__n05d7417537dff60055fa29ae, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Int32> { }
        protected class m_ShowInTerminal_3249 : VRage.Game.MyObjectBuilder_TerminalBlock.__n85c3c3ec061d746d66f9e8b2, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Boolean> { }
        /// <summary>
        /// From m_EntityId through m_ComponentContainer the accessors bind to
        /// MyObjectBuilder_CubeBlock. Their value types include long, float, int, string, an enum,
        /// serializable vectors and quaternions, nested builders, a nullable id and an array.
        /// </summary>
        protected class m_EntityId_3250 : VRage.Game.MyObjectBuilder_CubeBlock.__nad3e9bbc64143593d35f8f62, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Int64> { }
        protected class m_Name_3251 : VRage.Game.MyObjectBuilder_CubeBlock.__n36437880b82d0532a6bdb078, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.String> { }
        protected class m_Min_3252 : VRage.Game.MyObjectBuilder_CubeBlock.__n978d5702bad4831ab968ea23, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.SerializableVector3I> { }
        /// <summary>
        /// m_BlockOrientation takes a SerializableQuaternion, while m_BlockOrientation_Obsolete
        /// below takes a SerializableBlockOrientation. Each accessor's value type must follow its
        /// own member, not its name.
        /// </summary>
        protected class m_BlockOrientation_3253 : VRage.Game.MyObjectBuilder_CubeBlock.__ne81bf49538bfdd79495c85e5, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.SerializableQuaternion> { }
        protected class m_IntegrityPercent_3254 : VRage.Game.MyObjectBuilder_CubeBlock.__na8f72e01f5c0787ceb8c8c70, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Single> { }
        protected class m_BuildPercent_3255 : VRage.Game.MyObjectBuilder_CubeBlock.__n6c2431bcf9e372875d8d6117, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Single> { }
        protected class m_BlockOrientation_Obsolete_3256 : VRage.Game.MyObjectBuilder_CubeBlock.__n53ec86db3b6647cc5e009a6c, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Game.SerializableBlockOrientation> { }
        protected class m_Inventory_3257 : VRage.Game.MyObjectBuilder_CubeBlock.__ndd69fd2b65007318715d3065, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Game.MyObjectBuilder_Inventory> { }
        protected class m_BuildPercentUpperBound_3258 : VRage.Game.MyObjectBuilder_CubeBlock.__n954b33fbcb89bbf02cc7609f, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.SerializableVector3> { }
        protected class m_IntegrityPercentDuringConstruction_3259 : VRage.Game.MyObjectBuilder_CubeBlock.__nab879f3b28ce52ae662659b0, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.String> { }
        protected class m_ConstructionStockpile_3260 : VRage.Game.MyObjectBuilder_CubeBlock.__n4355e21d99663e98b5222ead, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Game.MyObjectBuilder_ConstructionStockpile> { }
        protected class m_builtBy_3261 : VRage.Game.MyObjectBuilder_CubeBlock.__n98e9d19baa38d81ca9425a90, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Int64> { }
        protected class m_IntegrityPointsPerSec_3262 : VRage.Game.MyObjectBuilder_CubeBlock.__nc29fb11dea0e543bdd14fd88, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Int64> { }
        protected class m_ShareMode_3263 : VRage.Game.MyObjectBuilder_CubeBlock.__n020ef9bd6dd115a6db313da7, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Game.MyOwnershipShareModeEnum> { }
        protected class m_MaxIntegrity_3264 : VRage.Game.MyObjectBuilder_CubeBlock.__n7701c4acc1bff44b5e30afbf, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Single> { }
        /// <summary>
        /// m_SubBlocks is typed as an array of the nested MySubBlockId type declared inside
        /// MyObjectBuilder_CubeBlock.
        /// </summary>
        protected class m_SubBlocks_3265 : VRage.Game.MyObjectBuilder_CubeBlock.__n6085288722db346569d34d0b, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Game.MyObjectBuilder_CubeBlock.MySubBlockId[]> { }
        protected class m_ColorMaskHSV_3266 : VRage.Game.MyObjectBuilder_CubeBlock.__n309a88eaf6465430da88b9e8, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Int32> { }
        /// <summary>
        /// The ? shorthand here means the same Nullable&lt;SerializableDefinitionId&gt; that the
        /// package builder writes out in full, so m_SkinSubtypeId can be unset.
        /// </summary>
        protected class m_SkinSubtypeId_3267 : VRage.Game.MyObjectBuilder_CubeBlock.__ndc1f5c657ca5f45f097c75be, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.ObjectBuilders.SerializableDefinitionId?> { }
        protected class m_devAggregateData_3268 : VRage.Game.MyObjectBuilder_CubeBlock.__na3000016ae6722d272997037, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Int32> { }
        protected class m_devChangeCounter_3269 : VRage.Game.MyObjectBuilder_CubeBlock.__nb079a326e3e9777857ed1e55, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.Single> { }
        protected class m_ComponentContainer_3270 : VRage.Game.MyObjectBuilder_CubeBlock.__ndd9624914dd109bb35556241, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentContainer> { }
        /// <summary>
        /// Id, SubtypeName, SubtypeId and Name bind to the same MyObjectBuilder_Base nested types
        /// used by the other two builders, so a change to those base types reaches all three.
        /// </summary>
        protected class Id_3273 : VRage.ObjectBuilders.MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Utils.MyStringHash> { }
        protected class SubtypeName_3274 : VRage.ObjectBuilders.MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.String> { }
        /// <summary>
        /// Orientation sits among the root-builder accessors but binds to a
        /// MyObjectBuilder_CubeBlock nested type. It has the same SerializableQuaternion value type
        /// as m_BlockOrientation.
        /// </summary>
        protected class Orientation_3275 : VRage.Game.MyObjectBuilder_CubeBlock.__n06d6053917f69ddd25a59a8e, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.SerializableQuaternion> { }
        protected class SubtypeId_3276 : VRage.ObjectBuilders.MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, VRage.Utils.MyStringHash> { }
        protected class Name_3277 : VRage.ObjectBuilders.MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_SafeZoneBlock, System.String> { }
        #endregion

        /// <summary>
        /// Activator implements IActivator and IActivator&lt;MyObjectBuilder_SafeZoneBlock&gt;
        /// explicitly, so it is used only through one of those interface references.
        /// </summary>
        class Activator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_SafeZoneBlock>
        {
            /// <summary>
            /// Returns a new blank builder as object, which the caller has to cast.
            /// </summary>
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SafeZoneBlock();
            }

            /// <summary>
            /// Returns a new blank builder already typed. Like the non-generic method, it builds a
            /// separate instance on every call.
            /// </summary>
            MyObjectBuilder_SafeZoneBlock VRage.Network.IActivator<MyObjectBuilder_SafeZoneBlock>.CreateInstance()
            {
                return new MyObjectBuilder_SafeZoneBlock();
            }
        }
    }
}
