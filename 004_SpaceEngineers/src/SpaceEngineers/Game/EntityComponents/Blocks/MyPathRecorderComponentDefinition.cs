using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyDefinitionType(typeof(MyObjectBuilder_PathRecorderComponentDefinition))]
	public class MyPathRecorderComponentDefinition : MyComponentDefinitionBase
	{
		public int MaxRecordTime;
		public byte MaxUpdateBetweenRecords;
		public byte MinUpdateBetweenRecords;
		public float MaxDistanceBetweenRecords;
		public float MinDistanceBetweenRecords;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			var def = (MyObjectBuilder_PathRecorderComponentDefinition)builder;
			MaxRecordTime = def.MaxRecordTime;
			MaxUpdateBetweenRecords = def.MaxUpdateBetweenRecords;
			MinUpdateBetweenRecords = def.MinUpdateBetweenRecords;
			MaxDistanceBetweenRecords = def.MaxDistanceBetweenRecords;
			MinDistanceBetweenRecords = def.MinDistanceBetweenRecords;
		}
	}
}
