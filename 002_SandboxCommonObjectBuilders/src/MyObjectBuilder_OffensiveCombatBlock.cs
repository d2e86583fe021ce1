/*
 * Holds the saved settings of an offensive combat block as a serializable object builder, with
 * protobuf tags on each field and an XML serializer assembly named on the class. Both setup
 * overrides run the base setup and then clear PrevToolbarState, so a projected or pasted copy
 * starts with no stored toolbar state. Remap runs the base remap and then passes the same helper
 * on to the toolbar when one is present. Six nested accessor classes each give a ref-based get and
 * set for one field through IMemberAccessor.
 */
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.ObjectBuilders;
using VRage.ModAPI;
using VRage.Game;
using VRage.Library.Utils;
using VRage.Library.Collections;
using VRage.Network;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Serialization;
using VRage.Library;
using Sandbox.Common.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    #pragma warning disable 1591

    /// <summary>
    /// The protobuf tag numbers below are spaced apart and identify each field in stored data, so
    /// changing or reusing one would read older data into the wrong field.
    /// </summary>
    [ProtoContract, MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_OffensiveCombatBlock : MyObjectBuilder_FunctionalBlock
    {
        [ProtoMember(4)]
        public VRage.Game.ModAPI.Ingame.OffensiveCombatTargetPriority TargetPriority;

        [ProtoMember(12)]
        public int UpdateTargetInterval;

        [ProtoMember(16)]
        public long SelectedAttackPattern;

        [ProtoMember(20)]
        public bool CanTargetCharacters;

        /// <summary>
        /// May be null, and Remap checks for that before handing the helper on.
        /// </summary>
        [ProtoMember(24), Nullable]
        public MyObjectBuilder_Toolbar Toolbar;

        /// <summary>
        /// Nullable so that null can mean no stored state, which is the value both setup overrides
        /// reset it to.
        /// </summary>
        [ProtoMember(28), Nullable]
        public bool? PrevToolbarState;

        public override void SetupForProjector()
        {
            base.SetupForProjector();
            // Cleared after the base setup so a projection does not carry over the stored toolbar
            // state of the block it copies.
            PrevToolbarState = null;
        }

        public override void SetupForGridPaste()
        {
            base.SetupForGridPaste();
            // The same reset as for a projector, applied after the base setup for a pasted grid.
            PrevToolbarState = null;
        }

        /// <summary>
        /// Base remap first, then the toolbar's own remap with the same helper; with a null toolbar
        /// only the base step runs.
        /// </summary>
        public override void Remap(IMyRemapHelper remapHelper)
        {
            base.Remap(remapHelper);

            if (Toolbar != null)
                Toolbar.Remap(remapHelper);
        }

        /// <summary>
        /// Each accessor reads or writes one field through a ref to the owner, taking the value by
        /// in and returning it by out, with no check or conversion, so a null toolbar or any enum
        /// value passes through as given.
        /// </summary>
        protected class TargetPriorityAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatBlock, VRage.Game.ModAPI.Ingame.OffensiveCombatTargetPriority>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatBlock owner, in VRage.Game.ModAPI.Ingame.OffensiveCombatTargetPriority value)
            {
                owner.TargetPriority = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatBlock owner, out VRage.Game.ModAPI.Ingame.OffensiveCombatTargetPriority value)
            {
                value = owner.TargetPriority;
            }
        }

        protected class UpdateTargetIntervalAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatBlock, int>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatBlock owner, in int value)
            {
                owner.UpdateTargetInterval = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatBlock owner, out int value)
            {
                value = owner.UpdateTargetInterval;
            }
        }

        protected class SelectedAttackPatternAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatBlock, long>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatBlock owner, in long value)
            {
                owner.SelectedAttackPattern = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatBlock owner, out long value)
            {
                value = owner.SelectedAttackPattern;
            }
        }

        protected class CanTargetCharactersAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatBlock, bool>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatBlock owner, in bool value)
            {
                owner.CanTargetCharacters = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatBlock owner, out bool value)
            {
                value = owner.CanTargetCharacters;
            }
        }

        protected class ToolbarAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatBlock, VRage.Game.MyObjectBuilder_Toolbar>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatBlock owner, in VRage.Game.MyObjectBuilder_Toolbar value)
            {
                owner.Toolbar = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatBlock owner, out VRage.Game.MyObjectBuilder_Toolbar value)
            {
                value = owner.Toolbar;
            }
        }

        protected class PrevToolbarStateAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatBlock, bool?>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatBlock owner, in bool? value)
            {
                owner.PrevToolbarState = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatBlock owner, out bool? value)
            {
                value = owner.PrevToolbarState;
            }
        }
    }
}
