using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Gui;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Sync;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>
	/// A "property" linked with the player access to a block. If this property is set to true, the block can be used by any remote control, cockpit, etc regardless of ownership
	/// </summary>
	[MyComponentType(typeof(MyAccessAnyoneCanUse), typeof(IMyAccessAnyoneCanUse))]
	[MyComponentBuilder(typeof(MyObjectBuilder_AccessAnyoneCanUse), true)]
	public class MyAccessAnyoneCanUse : MyEventProxyEntityComponent, IMyTerminalControlsProviderComponent, IMyAccessAnyoneCanUse
	{
		/// <summary>
		/// Stays null when the component is added without a definition; nothing below reads it.
		/// </summary>
		private MyAccessAnyoneCanUseDefinition m_componentDefinition;
		private MyObjectBuilder_AccessAnyoneCanUse m_deserializeBuilder = null;

		public sealed override string ComponentTypeDebugString
		{
			get { return this.GetType().Name; }
		}

		public int TerminalControlCreationPriority
		{
			get { return 1; }
		}

		/// <summary>
		/// Synced both ways, so a change made on a client or on the server reaches the other side.
		/// </summary>
		public Sync<bool, SyncDirection.BothWays> AnyoneCanUse { get; private set; }

		bool IMyAccessAnyoneCanUse.AnyoneCanUse
		{
			get { return AnyoneCanUse.Value; }
		}

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);

			// This can be null (in case of dynamic add)
			m_componentDefinition = definition as MyAccessAnyoneCanUseDefinition;
		}

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();

			// first see if there is initializer
			// this is a way how dynamically added component can be initialized
			// you can usually get this from object builder
			if (m_deserializeBuilder != null)
			{
				// SetLocalValue applies the saved flag on this side only, so loading a save does
				// not send a sync event.
				AnyoneCanUse.SetLocalValue(m_deserializeBuilder.AnyoneCanUse);
			}
		}

		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			var ob = base.Serialize(copy) as MyObjectBuilder_AccessAnyoneCanUse;
			ob.AnyoneCanUse = AnyoneCanUse;
			return ob;
		}

		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			// the stored builder is applied in OnAddedToContainer()
			base.Deserialize(builder);
			// Stays null if the builder is of another type, and then OnAddedToContainer leaves the
			// flag at its default.
			m_deserializeBuilder = builder as MyObjectBuilder_AccessAnyoneCanUse;
		}

		public override bool IsSerialized()
		{
			// with entity components, this is the way how serialization is enabled
			return true;
		}
		
		public void CreateTerminalControls<T>() where T : MyTerminalBlock
		{
			var callbackEnabled = new MyTerminalControlCheckbox<T>("AnyoneCanUse",  MySpaceTexts.BlockPropertyText_AnyoneCanUse, MySpaceTexts.BlockPropertyDescription_AnyoneCanUse);
			// GetComponent returns null for a block without this component, so the control should
			// only be added for block types that carry it.
			callbackEnabled.Getter = x => GetComponent(x).AnyoneCanUse;
			callbackEnabled.Setter = (x, v) => GetComponent(x).AnyoneCanUse.Value = v;
			callbackEnabled.EnableAction();
			MyTerminalControlFactory.AddControl(callbackEnabled);
		}
		
		/// <summary>
		/// Returns null instead of throwing when the block has no such component.
		/// </summary>
		private static MyAccessAnyoneCanUse GetComponent<T>(T block) where T : IMyTerminalBlock
		{
			MyAccessAnyoneCanUse comp;
			if (!block.Components.TryGet(out comp))
				return null;

			return comp;
		}
	}
}
