/*
 * Writes a connectivity report for a terminal block's antennas into its detailed info whenever the
 * block is opened in the terminal. When added to a terminal block, the component subscribes to the
 * opening event. The handler clears the info, rebuilds it from the broadcasters in the block's
 * grid group and marks it dirty. Beacons and broadcasters not on a cube block are skipped. The
 * report either states that there are no antennas or lists laser links in contact, and it lists
 * per-antenna problems only when no antenna gives a usable link.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.ModAPI;
using System.Collections.Generic;
using System.Text;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyComponentType(typeof(MySignalConnectivityCheckerEntityComponent))]
[MyComponentBuilder(typeof(MyObjectBuilder_SignalConnectivityCheckerEntityComponent), true)]
public class MySignalConnectivityCheckerEntityComponent : MyEventProxyEntityComponent
{
	private MySignalConnectivityCheckerEntityComponentDefinition m_componentDefinition;

	private MyObjectBuilder_SignalConnectivityCheckerEntityComponent m_deserializeBuilder;

	private MyTerminalBlock m_containerBlock;

	private HashSet<MyDataBroadcaster> m_tmpAntennas;

	private List<MyTuple<MyCubeBlock, MyStringId>> m_antennaIssues;

	public override string ComponentTypeDebugString => "MySignalConnectivityCheckerEntityComponent";

	public override void Init(MyComponentDefinitionBase definition)
	{
		base.Init(definition);
		m_componentDefinition = definition as MySignalConnectivityCheckerEntityComponentDefinition;
	}

	public override void OnAddedToContainer()
	{
		base.OnAddedToContainer();
		// Only terminal blocks get a report; on any other entity nothing is subscribed.
		if (base.Entity is MyTerminalBlock myTerminalBlock)
		{
			m_containerBlock = myTerminalBlock;
			m_containerBlock.OpenedInTerminal += OnOpenedInTerminal;
		}
	}

	public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
	{
		// Nothing of its own is saved; the base builder is returned as this type.
		return base.Serialize(copy) as MyObjectBuilder_SignalConnectivityCheckerEntityComponent;
	}

	public override void Deserialize(MyObjectBuilder_ComponentBase builder)
	{
		base.Deserialize(builder);
		m_deserializeBuilder = builder as MyObjectBuilder_SignalConnectivityCheckerEntityComponent;
	}

	public override bool IsSerialized()
	{
		return true;
	}

	private static void OnOpenedInTerminal(MyTerminalBlock inst, bool state)
	{
		if (((MyEntity)inst).Components.TryGet<MySignalConnectivityCheckerEntityComponent>(out var component))
		{
			component.m_containerBlock.ClearDetailedInfo();
			component.UpdateAntennaSituationReport(component.m_containerBlock.DetailedInfo);
			// Marks the info dirty so that an open terminal redraws the new report.
			component.m_containerBlock.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
		}
	}

	private void UpdateAntennaSituationReport(StringBuilder sb)
	{
		sb.Clear();
		// Both collections are reused scratch storage, held for this call and handed back when
		// each using block ends.
		using (MyUtils.ReuseCollection(ref m_tmpAntennas))
		{
			MyAntennaSystem.GetCubeGridGroupBroadcasters(m_containerBlock.CubeGrid, m_tmpAntennas);
			using (MyUtils.ReuseCollection(ref m_antennaIssues))
			{
				// flag stays true until a counted antenna is found; flag2 becomes true once some
				// antenna gives a usable link.
				bool flag = true;
				bool flag2 = false;
				foreach (MyDataBroadcaster tmpAntenna in m_tmpAntennas)
				{
					if (tmpAntenna.Entity is MyCubeBlock myCubeBlock && !(tmpAntenna is MyRadioBroadcaster { IsBeacon: true }))
					{
						flag = false;
						bool flag3 = false;
						// Access is judged against the checker block's owner: Owner, FactionShare
						// and NoOwnership count as accessible, and anything else is listed as
						// inaccessible.
						MyRelationsBetweenPlayerAndBlock userRelationToOwner = myCubeBlock.GetUserRelationToOwner(m_containerBlock.OwnerId, MyRelationsBetweenPlayerAndBlock.NoOwnership);
						if (userRelationToOwner == MyRelationsBetweenPlayerAndBlock.Owner || userRelationToOwner == MyRelationsBetweenPlayerAndBlock.FactionShare || userRelationToOwner == MyRelationsBetweenPlayerAndBlock.NoOwnership)
						{
							flag3 = true;
						}
						else
						{
							m_antennaIssues.Add(new MyTuple<MyCubeBlock, MyStringId>(myCubeBlock, MySpaceTexts.SignalConnectivity_State_Inaccessible));
						}
						bool flag4 = false;
						if (tmpAntenna is MyRadioBroadcaster myRadioBroadcaster)
						{
							flag4 = myRadioBroadcaster.Enabled;
							// An enabled radio antenna counts as a link only if it is also
							// accessible.
							flag2 |= (flag4 && flag3);
						}
						else if (tmpAntenna is MyLaserBroadcaster myLaserBroadcaster)
						{
							flag4 = myCubeBlock.IsWorking;
							if (flag4)
							{
								if (myLaserBroadcaster.SuccessfullyContacting.HasValue)
								{
									// A working laser in contact is reported even when it is
									// inaccessible, but only an accessible one counts as a link.
									AppendToReport(sb, myCubeBlock, MySpaceTexts.SignalConnectivity_State_LaserConnected);
									flag2 |= flag3;
								}
								else
								{
									m_antennaIssues.Add(new MyTuple<MyCubeBlock, MyStringId>(myCubeBlock, MySpaceTexts.SignalConnectivity_State_NoLaserLink));
								}
							}
						}
						// One block can collect several issues, for example being both
						// inaccessible and not operational.
						if (!flag4)
						{
							m_antennaIssues.Add(new MyTuple<MyCubeBlock, MyStringId>(myCubeBlock, MySpaceTexts.SignalConnectivity_State_NotOperational));
						}
					}
				}
				if (flag)
				{
					sb.AppendStringBuilder(MyTexts.Get(MySpaceTexts.SignalConnectivity_State_NoAntennas));
					return;
				}
				// Issues are listed only when nothing links; an enabled, owned radio antenna next
				// to a disabled one produces no issue lines.
				if (!flag2)
				{
					foreach (MyTuple<MyCubeBlock, MyStringId> antennaIssue in m_antennaIssues)
					{
						AppendToReport(sb, antennaIssue.Item1, antennaIssue.Item2);
					}
				}
			}
		}
	}

	private void AppendToReport(StringBuilder sb, MyCubeBlock bc, MyStringId stringId)
	{
		if (bc is IMyTerminalBlock myTerminalBlock)
		{
			// Blocks that aren't terminal blocks are skipped; the others fill the localized format
			// with their custom name.
			sb.AppendFormat(MyTexts.GetString(stringId), myTerminalBlock.CustomName).AppendLine();
		}
	}
}
