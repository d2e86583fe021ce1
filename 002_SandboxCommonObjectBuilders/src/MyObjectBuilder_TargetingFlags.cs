/*
 * Holds one boolean switch per target category as protobuf members; meteors, characters, both grid
 * sizes, stations and enemies default on, while missiles, neutrals and friends default off.
 */
using System.ComponentModel;
using ProtoBuf;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_TargetingFlags : MyObjectBuilder_Base
	{
		/// <summary>
		/// Keep each DefaultValue equal to its initializer, since a flag that matches its default
		/// can be left out when written.
		/// </summary>
		[ProtoMember(1)]
		[DefaultValue(true)]
		public bool TargetMeteors = true;

		[ProtoMember(3)]
		[DefaultValue(false)]
		public bool TargetMissiles = false;

        [ProtoMember(13)]
        [DefaultValue(false)]
        public bool TargetNeutrals = false;

        [ProtoMember(15)]
        [DefaultValue(false)]
        public bool TargetFriends = false;

		[ProtoMember(5)]
		[DefaultValue(true)]
		public bool TargetCharacters = true;

		[ProtoMember(7)]
		[DefaultValue(true)]
		public bool TargetSmallGrids = true;

		[ProtoMember(9)]
		[DefaultValue(true)]
		public bool TargetLargeGrids = true;

		[ProtoMember(11)]
		[DefaultValue(true)]
		public bool TargetStations = true;

	    [ProtoMember(17)]
	    [DefaultValue(true)]
	    public bool TargetEnemies = true;
	}
}
