/*
 * Fills an entity's inventory with random items from a named container type. The name comes from
 * the definition in Init and is saved and restored through Serialize and Deserialize.
 * SpawnRandomCargo looks up the container type and lets the inventory generate its content from
 * it.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.EntityComponents;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyComponentType(typeof(MyRandomCargoEntityComponent), typeof(IMyRandomCargoEntityComponent))]
	[MyComponentBuilder(typeof(MyObjectBuilder_RandomCargoEntityComponent), true)]
	public class MyRandomCargoEntityComponent : MyEntityComponentBase, IMyRandomCargoEntityComponent
	{
		public string ContainerType { get; set; }

		public override string ComponentTypeDebugString
		{
			get
			{
				return nameof(MyRandomCargoEntityComponent);
			}
		}

		public override bool IsSerialized()
		{
			return true;
		}

		public void SpawnRandomCargo()
		{
			// With no container name or no entity, nothing is generated.
			if (ContainerType == null || Entity == null)
			{
				return;
			}

			MyContainerTypeDefinition containerTypeDef = MyDefinitionManager.Static.GetContainerTypeDefinition(ContainerType);
			// A missing container type, one with no items, or an inventory that is not a
			// MyInventory also leaves the inventory untouched.
			if (containerTypeDef != null && containerTypeDef.Items.Length != 0)
			{
				if (Entity.GetInventory() is MyInventory inventory)
				{
					inventory.GenerateContent(containerTypeDef);
				}
			}
		}

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);

			MyRandomCargoEntityComponentDefinition entityComponentDef = definition as MyRandomCargoEntityComponentDefinition;
			if (entityComponentDef != null)
			{
				ContainerType = entityComponentDef.ContainerType;
			}
		}

		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			base.Deserialize(builder);
			var entityComponentBuilder = builder as MyObjectBuilder_RandomCargoEntityComponent;
			// A builder of another type clears ContainerType, after which SpawnRandomCargo does
			// nothing.
			ContainerType = entityComponentBuilder?.ContainerType;
		}

		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			var ob = (MyObjectBuilder_RandomCargoEntityComponent)base.Serialize(copy);
			ob.ContainerType = ContainerType;
			return ob;
		}
	}
}
