/*
 * Makes one subpart of a block move randomly by giving it its own render component and starting
 * its rotation animation. When added to a container, the component swaps the entity's render for
 * MyRenderComponentMovingSubparts and hooks the subpart factory, model refresh, the next-frame
 * update and debug draw. The factory creates a MyRandomMovingSubpart for the matching dummy. Model
 * refresh then picks that subpart and requests a next-frame update, in which StartRotation
 * receives the definition's limits and speeds. Init must supply the definition first, because the
 * handlers read ComponentDefinition without a null check.
 */
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.Components;
using Sandbox.Common.ObjectBuilders;
using VRage.Game.Entity;
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents;
using Sandbox.Engine.Utils;
using VRageMath;
using VRage.ModAPI;
using VRageRender.Import;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyComponentType(typeof(MyRandomMovementSubpartComponent))]
	[MyComponentBuilder(typeof(MyObjectBuilder_RandomMovementSubpartComponent), true)]
	public class MyRandomMovementSubpartComponent : MyEventProxyEntityComponent
	{
		/// <summary>
		/// Set by the first Init that receives a matching definition; later Init calls leave it
		/// unchanged.
		/// </summary>
		public MyRandomMovementSubpartComponentDefinition ComponentDefinition;

		/// <summary>
		/// The subpart picked during model refresh; null until then.
		/// </summary>
		public MyEntitySubpart Subpart;

		public override string ComponentTypeDebugString => "MyRandomMovementSubpartComponent";

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();
			MyEntity myEntity = base.Entity as MyEntity;
			if (myEntity != null)
			{
				// The render component is replaced only when it is not already the moving-subparts
				// type, and its color mask is carried over.
				if (!(myEntity.Render is SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts))
				{
					SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts myRenderComponentMovingSubparts = new SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts
					{
						ColorMaskHsv = myEntity.Render.ColorMaskHsv
					};
					myEntity.Render = myRenderComponentMovingSubparts;
				}
				myEntity.InstantiateSubpartOverrideFunc += InstantiateSubpart;
				myEntity.OnModelRefresh += MyRandomMovementSubpartComponent_OnModelRefresh;
				myEntity.OnUpdateOnceBeforeNextFrame += OnUpdateOnceBeforeNextFrame;
				myEntity.OnDebugDraw += Ent_OnDebugDraw;
			}
		}

		private void Ent_OnDebugDraw(MyEntity obj)
		{
			if (MyDebugDrawSettings.DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE && Subpart != null)
			{
				// One-shot debug override. The flag is cleared before StartRotation, so the given
				// vector is applied once, as both the minimum and the maximum.
				SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts.MyRandomlyMovingSubpartRenderComponent<Sandbox.RenderDirect.ActorComponents.MyRandomMovementAnimator> myRandomlyMovingSubpartRenderComponent = Subpart.Render as SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts.MyRandomlyMovingSubpartRenderComponent<Sandbox.RenderDirect.ActorComponents.MyRandomMovementAnimator>;
				if (myRandomlyMovingSubpartRenderComponent != null)
				{
					Vector3 vector = new Vector3(MyDebugDrawSettings.DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE_X, MyDebugDrawSettings.DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE_Y, MyDebugDrawSettings.DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE_Z);
					MyDebugDrawSettings.DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_POSITION_OVERRIDE = false;
					myRandomlyMovingSubpartRenderComponent.StartRotation(vector, vector, ComponentDefinition.Speed, ComponentDefinition.TurningSpeed, ComponentDefinition.SlowdownFactor, ComponentDefinition.SlowdownAmount, ComponentDefinition.MaxTimeOnOneVector, ComponentDefinition.MinDistanceToNewPointAsMaxDistanceMultiplier, ComponentDefinition.MaxElevationRad, base.Entity.Render.GetRenderObjectID());
				}
			}
		}

		private void OnUpdateOnceBeforeNextFrame(MyEntity obj)
		{
			if (Subpart != null)
			{
				// The cast succeeds only for subparts created by InstantiateSubpart here; with any
				// other render the call does nothing.
				SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts.MyRandomlyMovingSubpartRenderComponent<Sandbox.RenderDirect.ActorComponents.MyRandomMovementAnimator> myRandomlyMovingSubpartRenderComponent = Subpart.Render as SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts.MyRandomlyMovingSubpartRenderComponent<Sandbox.RenderDirect.ActorComponents.MyRandomMovementAnimator>;
				if (myRandomlyMovingSubpartRenderComponent != null)
				{
					// Passes the definition values together with the entity's render object id.
					myRandomlyMovingSubpartRenderComponent.StartRotation(ComponentDefinition.Min, ComponentDefinition.Max, ComponentDefinition.Speed, ComponentDefinition.TurningSpeed, ComponentDefinition.SlowdownFactor, ComponentDefinition.SlowdownAmount, ComponentDefinition.MaxTimeOnOneVector, ComponentDefinition.MinDistanceToNewPointAsMaxDistanceMultiplier, ComponentDefinition.MaxElevationRad, base.Entity.Render.GetRenderObjectID());
				}
			}
		}

		private MyEntitySubpart InstantiateSubpart(MyModelDummy subpartDummy, MyEntitySubpart.Data data)
		{
			// Compares the dummy name, ignoring case, with "subpart_" plus the configured name.
			// Example: SubpartName "Dish" matches the dummies "subpart_dish" and "SUBPART_Dish";
			// any other dummy gets null.
			if (subpartDummy.Name.ToLower() == "subpart_".ToLower() + ComponentDefinition.SubpartName.ToLower())
			{
				return new MyRandomMovingSubpart();
			}
			return null;
		}

		private void MyRandomMovementSubpartComponent_OnModelRefresh(MyEntity obj)
		{
			MyCubeBlock myCubeBlock = base.Entity as MyCubeBlock;
			if (myCubeBlock != null)
			{
				foreach (KeyValuePair<string, MyEntitySubpart> subpart in myCubeBlock.Subparts)
				{
					// Takes the subpart whose key equals SubpartName. With an empty SubpartName it
					// takes the first subpart that differs from the current one. Example: with
					// subparts Dish and Arm and SubpartName "Arm", Arm is selected.
					if ((subpart.Value != null && subpart.Key == ComponentDefinition.SubpartName) || (string.IsNullOrEmpty(ComponentDefinition.SubpartName) && Subpart != subpart.Value))
					{
						Subpart = subpart.Value;
						Subpart.NeedsWorldMatrix = false;
						Subpart.InvalidateOnMove = false;
						break;
					}
				}
				// The update is requested even when no subpart matched;
				// OnUpdateOnceBeforeNextFrame then uses whatever Subpart holds and does nothing
				// while it is null.
				myCubeBlock.NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
			}
		}

		public override void OnBeforeRemovedFromContainer()
		{
			base.OnBeforeRemovedFromContainer();
			MyEntity myEntity = base.Entity as MyEntity;
			if (myEntity != null)
			{
				myEntity.OnModelRefresh -= MyRandomMovementSubpartComponent_OnModelRefresh;
			}
		}

		/// <summary>
		/// Model refresh is unhooked both here and on removal from the container; removing a
		/// handler that is not subscribed has no effect.
		/// </summary>
		public override void OnRemovedFromScene()
		{
			base.OnRemovedFromScene();
			MyEntity myEntity = base.Entity as MyEntity;
			if (myEntity != null)
			{
				myEntity.OnModelRefresh -= MyRandomMovementSubpartComponent_OnModelRefresh;
			}
		}

		public override bool IsSerialized()
		{
			return true;
		}

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			// Only the first matching definition is taken, and it also sets
			// RemoveExistingComponentOnNewInsert.
			if (ComponentDefinition == null && definition != null)
			{
				MyRandomMovementSubpartComponentDefinition myRandomMovementSubpartComponentDefinition = definition as MyRandomMovementSubpartComponentDefinition;
				if (myRandomMovementSubpartComponentDefinition != null)
				{
					RemoveExistingComponentOnNewInsert = myRandomMovementSubpartComponentDefinition.RemoveExistingComponentOnNewInsert;
					ComponentDefinition = myRandomMovementSubpartComponentDefinition;
				}
			}
		}

		/// <summary>
		/// The subpart type returned by InstantiateSubpart; it carries the randomly moving render
		/// component that StartRotation drives.
		/// </summary>
		private class MyRandomMovingSubpart : MyEntitySubpart
		{
			public MyRandomMovingSubpart()
			{
				SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts.MyRandomlyMovingSubpartRenderComponent<Sandbox.RenderDirect.ActorComponents.MyRandomMovementAnimator> myRandomlyMovingSubpartRenderComponent = new SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMovingSubparts.MyRandomlyMovingSubpartRenderComponent<Sandbox.RenderDirect.ActorComponents.MyRandomMovementAnimator>();
				base.Render = myRandomlyMovingSubpartRenderComponent;
				// The override below is empty, so the base initialization runs only through this
				// explicit call, after Render is assigned, and any other virtual call does
				// nothing.
				base.InitComponents();
			}

			public override void InitComponents()
			{
			}
		}
	}
}
