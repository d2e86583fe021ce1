/*
 * Saved state of a turret controller block: entity ids of the azimuth, elevation, camera,
 * direction and tool blocks it drives, plus speed multipliers, range, targeting options, toolbar
 * and text panels. Fields carry protobuf tags and the class is also written through XmlSerializer.
 * Remap is its only logic, passing each stored entity id through the given helper.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Utils;
using VRage.Game.ObjectBuilders;
using VRage.Game;
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using System.ComponentModel;
using VRage.Collections;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_TurretControlBlock : MyObjectBuilder_FunctionalBlock
    {
        /// <summary>
        /// Tags step by two. Changing or reusing a tag number would stop saved data from loading
        /// into the right field.
        /// </summary>
        [ProtoMember(1)]
        public long AzimuthId;

        [ProtoMember(3)]
        public long ElevationId;

        [ProtoMember(5)]
        public long CameraId;

        [ProtoMember(9)]
        public MySerializableList<long> ToolIds = new MySerializableList<long>();

        [ProtoMember(11)]
        public float VelocityMultiplierAzimuth = 0.3f;

        [ProtoMember(13)]
        public float VelocityMultiplierElevation = 0.3f;

		[ProtoMember(15)]
		public long? PreviousControlledEntityId = null;

        [ProtoMember(17), DefaultValue(600)]
        public float Range = 600;

        [ProtoMember(19)]
        public bool IsCorrect;

        [ProtoMember(21), DefaultValue(true)]
        public bool TargetLocking = true;

        [ProtoMember(23)]
        public MyStringHash TargetingGroup = MyStringHash.NullOrEmpty;

        [ProtoMember(25)]
        public float AngleDeviation = 0.087222f;

        [ProtoMember(27)]
        public long DirectionBlockId;

        [ProtoMember(29)]
        public bool AreWeaponsMismatched;

        [ProtoMember(31)]
        public MyObjectBuilder_Toolbar Toolbar;

        [ProtoMember(33)]
        public bool AllowAI;

        [ProtoMember(35), Serialize(MyObjectFlags.Nullable)]
        public MyObjectBuilder_TargetingFlags Flags = new MyObjectBuilder_TargetingFlags();

        [ProtoMember(37), Serialize(MyObjectFlags.Nullable)]
        public List<MySerializedTextPanelData> TextPanels;
        /// <summary>
        /// Uses TextPanels when it is set, otherwise falls back to the base class's TextPanelsNew
        /// list.
        /// </summary>
        public override List<MySerializedTextPanelData> GetTextPanelsData() => TextPanels ?? TextPanelsNew;

        public override void Remap(IMyRemapHelper remapHelper)
        {
            base.Remap(remapHelper);
            // A zero id stays zero instead of going to the helper, so an unset link stays unset.
            if (AzimuthId != 0)
                AzimuthId = remapHelper.RemapEntityId(AzimuthId);
            if (ElevationId != 0)
                ElevationId = remapHelper.RemapEntityId(ElevationId);
            if (CameraId != 0)
                CameraId = remapHelper.RemapEntityId(CameraId);

            // Remapped ids go, in order, into a fresh list that then replaces ToolIds; unlike the
            // single ids above, zero entries are remapped too.
            MySerializableList<long> newIds = new MySerializableList<long>();
            foreach (var id in ToolIds)
            {
                newIds.Add(remapHelper.RemapEntityId(id));
            }
            ToolIds = newIds;

            // A builder with no toolbar skips this step.
            Toolbar?.Remap(remapHelper);
        }
    }
}
