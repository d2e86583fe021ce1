/*
 * Defines the builder for a package item as a subclass of the physical item definition builder,
 * declaring no fields of its own and marked for both protobuf-net and XmlSerializer. Empty nested
 * classes each pair this type with one inherited member's value type through IMemberAccessor, and
 * take all their behavior from nested types of the three base builders in its chain. A private
 * Activator hands out new blank instances through either the generic or the non-generic IActivator
 * interface, so code that knows only the interface can still create one.
 */
#region Using

using System;
using VRage.Utils;
using VRageMath;
using VRage.ObjectBuilders;
using VRage;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ModAPI;
using VRage.Network;
using ProtoBuf;

#endregion

namespace ObjectBuilders.Definitions
{
    /// <summary>
    /// ProtoContract exposes the type to protobuf-net, and XmlSerializerAssembly tells
    /// XmlSerializer to use pregenerated serializer code from the named assembly instead of
    /// generating it. That string must match the real assembly name, and the other builders in this
    /// document name the same one.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_PackageDefinition : VRage.Game.MyObjectBuilder_PhysicalItemDefinition
    {
        #region Sync Accessors
        /// <summary>
        /// Every accessor class below has an empty body, so its behavior is whatever the base
        /// nested type provides. This declaration adds only the owner type and the value type, here
        /// Vector3, which must match the member it stands for. The numeric suffix keeps each nested
        /// class name unique within this class.
        /// </summary>
        protected class DisassembleRatio_3569 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n54ccf3bb0545a06b0f8182e3, IMemberAccessor<MyObjectBuilder_PackageDefinition, VRageMath.Vector3> { }
        protected class HealthMultiplier_3570 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n224d58433ce7d941306091a9, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Single> { }
        protected class Model_3571 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n321b3c89406d3be05af38c1e, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class Icons_3572 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n1cda329ec959f015dab98ba9, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String[]> { }
        protected class ModelIcon_3573 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__nd0e428f7b9fefce1182dec1b, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        /// <summary>
        /// Volume and Mass are typed as nullable floats, so a value read through these two
        /// accessors can be absent as well as a number, unlike HealthMultiplier above.
        /// </summary>
        protected class Volume_3574 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n45bda81e34eef26129f5649c, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Nullable<System.Single>> { }
        protected class Mass_3575 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n547f95f346ac84cc48d4b442, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Nullable<System.Single>> { }
        protected class IconSymbol_3576 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n4c88a2261b0a325e1c234317, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class ModelCollision_3577 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n08c45e3392517c4807e30fe3, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class RotateOnSpawnX_3578 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__nab5348b5e4d5a5b76df0941c, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class RotateOnSpawnZ_3579 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n566ab808905213b420e04423, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class EstimatedVolumes_3580 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n50f4eb16e5ed346e8519bae2, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class AdjustOnSpawn_3581 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__nc314092df1f7f80a3c883955, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class GuiVisible_3582 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__nd56ffd4affdc06e9a5a0c058, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        /// <summary>
        /// PhysicalMaterial is likewise nullable, holding a SerializableDefinitionId when set.
        /// </summary>
        protected class PhysicalMaterial_3583 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n38b8f9cc420a22ac7d4ddada, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Nullable<VRage.ObjectBuilders.SerializableDefinitionId>> { }
        protected class ModelPriority_3584 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n8f567b12c3872168c3f2539e, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        /// <summary>
        /// Public appears twice in this class: this accessor binds to the physical item base with a
        /// string value, while Public_3602 binds to the definition base with a bool. Only the
        /// suffix separates the two names, so a rename that dropped it would make the nested
        /// classes collide and fail to compile.
        /// </summary>
        protected class Public_3585 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__nc60b8e6a18f84091fcd47942, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        /// <summary>
        /// Value uses MyFixedPoint rather than a float or int, so its value type differs from the
        /// neighbouring numeric accessors.
        /// </summary>
        protected class Value_3586 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__na73f35bff07e4a798f5dfc77, IMemberAccessor<MyObjectBuilder_PackageDefinition, VRage.MyFixedPoint> { }
        protected class EmissiveColorPreset_3587 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__nd8640de1da54ff10d6c7d81f, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        protected class Scale_3588 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n10d48f28faad7360a59491c8, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        protected class Health_3589 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n4491d0cdccdd09da9dff688a, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        protected class PickupTime_3590 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n6b9daa3c962d899085a98c4d, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        protected class TimeToDestroy_3591 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n58a337adb87e5749ef8ea0a1, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        protected class CanSplit_3592 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n13c9c2e453710cfc5822e040, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class DamageOnHit_3593 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__ne4f776e016ae54b068f28d26, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        protected class DamageOnHitTier2_3594 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n28f52825a4c126853cfc6a7c, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Int32> { }
        protected class RespawnComponents_3595 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__n28fe274de194b644a5194d23, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class HHSubcategoryId_3596 : VRage.Game.MyObjectBuilder_PhysicalItemDefinition.__nc232f90502890d7b13dbc655, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        /// <summary>
        /// From Id_3597 to AvailableInSurvival_3605 the accessors bind to
        /// MyObjectBuilder_DefinitionBase, one level further up the chain. Id_3597 carries a
        /// SerializableDefinitionId, while Id_3606 below carries a MyStringHash, a second pair that
        /// differs only by suffix.
        /// </summary>
        protected class Id_3597 : VRage.Game.MyObjectBuilder_DefinitionBase.__n75640c492c5d3c9b0b2a40c5, IMemberAccessor<MyObjectBuilder_PackageDefinition, VRage.ObjectBuilders.SerializableDefinitionId> { }
        protected class DisplayName_3598 : VRage.Game.MyObjectBuilder_DefinitionBase.__ndb746199c98f22d457cae32b, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class Description_3599 : VRage.Game.MyObjectBuilder_DefinitionBase.__nd811046a9b41dd5f805dd5e3, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class Components_3600 : VRage.Game.MyObjectBuilder_DefinitionBase.__n343928fb4e86d32d233b0a9c, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String[]> { }
        protected class Enabled_3601 : VRage.Game.MyObjectBuilder_DefinitionBase.__nd42a9dbe7b3db29c918497a5, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class Public_3602 : VRage.Game.MyObjectBuilder_DefinitionBase.__na624296d519c295f2b1d4090, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class Context_3603 : VRage.Game.MyObjectBuilder_DefinitionBase.__n286d19a6f021031dd544f46c, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.Boolean> { }
        protected class Icon_3604 : VRage.Game.MyObjectBuilder_DefinitionBase.__n08e52cf34c81045017439db6, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class AvailableInSurvival_3605 : VRage.Game.MyObjectBuilder_DefinitionBase.__nee9516eefbb18f88195046de, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String[]> { }
        /// <summary>
        /// The last four accessors bind to MyObjectBuilder_Base, the root of the chain. They use
        /// the same base nested types that the discovery component and safe zone builders use for
        /// their Id, SubtypeName, SubtypeId and Name accessors.
        /// </summary>
        protected class Id_3606 : VRage.ObjectBuilders.MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_PackageDefinition, VRage.Utils.MyStringHash> { }
        protected class SubtypeName_3607 : VRage.ObjectBuilders.MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        protected class SubtypeId_3608 : VRage.ObjectBuilders.MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_PackageDefinition, VRage.Utils.MyStringHash> { }
        protected class Name_3609 : VRage.ObjectBuilders.MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_PackageDefinition, System.String> { }
        #endregion

        /// <summary>
        /// Both interfaces are implemented explicitly, so CreateInstance can only be called through
        /// an IActivator or IActivator&lt;MyObjectBuilder_PackageDefinition&gt; reference, never on
        /// an Activator variable directly.
        /// </summary>
        class Activator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_PackageDefinition>
        {
            /// <summary>
            /// The non-generic path returns a new builder typed as object, so the caller must cast
            /// it. Each call constructs a separate instance and none is kept.
            /// </summary>
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_PackageDefinition();
            }

            /// <summary>
            /// The generic path returns the same kind of new instance already typed, so no cast is
            /// needed. Both methods call the parameterless constructor and should stay in step if
            /// construction changes.
            /// </summary>
            MyObjectBuilder_PackageDefinition VRage.Network.IActivator<MyObjectBuilder_PackageDefinition>.CreateInstance()
            {
                return new MyObjectBuilder_PackageDefinition();
            }
        }
    }
}
