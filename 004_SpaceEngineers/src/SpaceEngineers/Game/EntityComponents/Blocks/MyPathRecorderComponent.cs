using System.Collections.Generic;
using System.Text;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>
	/// Records the path of the block's grid while its AI block component is activated and the block works with power: on each
	/// 100th-frame update a position is taken once enough updates or distance lie behind the last
	/// one, until MaxRecordTime seconds of updates have been recorded.
	/// </summary>
	[MyComponentType(typeof(MyPathRecorderComponent))]
	[MyComponentBuilder(typeof(MyObjectBuilder_PathRecorderComponent), true)]
	public class MyPathRecorderComponent : MyEventProxyEntityComponent, IMyPathRecorderComponent
	{
		// The 100th-frame update at 60 frames a second.
		private const float SECONDS_PER_UPDATE = 100f / 60f;

		private MyPathRecorderComponentDefinition m_definition;
		private int m_updatesSinceRecord;
		private int m_recordedUpdates;

		public List<Vector3D> RecordedPositions { get; } = new List<Vector3D>();

		public StringBuilder DetailedInfo { get; } = new StringBuilder();

		public bool ErrorsInTerminal { get; private set; }

		public bool IsRecordTimeFull => m_definition != null && m_recordedUpdates * SECONDS_PER_UPDATE >= m_definition.MaxRecordTime;

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_definition = definition as MyPathRecorderComponentDefinition;
		}

		public void UpdateAfterSimulation100()
		{
			if (m_definition == null || !Entity.Components.TryGet<IMyAiBlockComponent>(out var ai) || !ai.IsActivated || IsRecordTimeFull || !IsBlockWorking())
				return;
			m_recordedUpdates++;
			m_updatesSinceRecord++;
			var position = Entity.PositionComp.GetPosition();
			double distance = RecordedPositions.Count == 0 ? double.MaxValue : Vector3D.Distance(position, RecordedPositions[RecordedPositions.Count - 1]);
			if (m_updatesSinceRecord >= m_definition.MaxUpdateBetweenRecords || distance >= m_definition.MaxDistanceBetweenRecords
				|| (m_updatesSinceRecord >= m_definition.MinUpdateBetweenRecords && distance >= m_definition.MinDistanceBetweenRecords))
			{
				RecordedPositions.Add(position);
				m_updatesSinceRecord = 0;
			}
		}

		/// <summary>Whether the block works and has the power it requires, as the mission block counts it enabled.</summary>
		private bool IsBlockWorking() => Entity is MyFunctionalBlock block && block.IsWorking
			&& block.ResourceSink.CurrentInputByType(MyResourceDistributorComponent.ElectricityId) >= block.ResourceSink.RequiredInput;

		public void RefreshErrors()
		{
			ErrorsInTerminal = IsRecordTimeFull;
			DetailedInfo.Clear();
			DetailedInfo.Append("Recorded positions: ").Append(RecordedPositions.Count).Append('\n');
			if (ErrorsInTerminal)
				DetailedInfo.Append("Recording time is full.\n");
		}

		// Nothing in the game asks for the path to be shown, so it is never drawn.
		public bool IsPathShown() => false;

		public void DrawPath()
		{
		}
	}
}
