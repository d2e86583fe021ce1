/*
 * Abstract combat component base that turns the AI block toward the direction its first selected
 * fixed weapon points. A replaceable delegate finds that weapon's forward vector, defaulting to
 * the built-in lookup over the selected weapon IDs. SetAiBlockFacingForStaticWeapons calls the
 * delegate, maps the vector onto the nearest axis of the active attack AI block, and hands that
 * single direction flag to the AI block system, falling back to no facing when any step yields
 * nothing.
 */
using System;
using VRage;
using VRage.Game;
using VRage.ModAPI;
using VRageMath;
using Sandbox.ModAPI;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Weapons;
using VRage.Game.ModAPI;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    public abstract class MyOffensiveWithWeaponsAndStaticFacingCombatComponent : MyOffensiveWithWeaponsCombatComponent
    {
        /// <summary>
        /// Held as a delegate so the lookup can be swapped through GetFirstWeaponForwardVector; the
        /// constructor sets the default.
        /// </summary>
        protected Func<IMyAttackPatternComponent, Vector3?> m_getFirstWeaponForwardVector;

        public MyOffensiveWithWeaponsAndStaticFacingCombatComponent()
        {
            m_getFirstWeaponForwardVector = GetFirstWeaponForwardVectorImplementation;
        }

        /// <summary>
        /// Returns the forward vector of the first selected fixed gun, skipping turrets because
        /// they aim on their own; the result is null when no such weapon
        /// was found.
        /// </summary>
        protected virtual Vector3? GetFirstWeaponForwardVectorImplementation(IMyAttackPatternComponent attackPatternComponent)
        {
            // The order of the selected IDs decides which weapon counts as first; entities that
            // aren't cube blocks become null through the as cast and fail the type test.
            foreach (long weapon in m_selectedWeapons.Value)
            {
                var entity = MyEntities.GetEntityById(weapon) as MyCubeBlock;
                if (entity is IMyGunObject<MyGunBase> && !(entity is MyLargeTurretBase))
                {
                    
                    var facingDirection = entity.WorldMatrix;
                    // World-space forward of the weapon, narrowed from the double matrix to a
                    // float vector.
                    return (Vector3)facingDirection.Forward;
                }
            }
            return null;
        }

        protected void SetAiBlockFacingForStaticWeapons()
        {
            // A null delegate makes this null too, so facing falls through to None.
            var firstWeaponForwardVector = GetFirstWeaponForwardVector?.Invoke(this);
            if (firstWeaponForwardVector != null)
            {
                var myAiBlock = AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Attack)?.Entity as MyCubeBlock;
                // In case the ai block has been deleted, but the bot has not switched over to a new one
                if (myAiBlock != null)
                {
                    var aiMatrix = myAiBlock.WorldMatrix;
                    // Picks the AI block's local axis best aligned with the weapon, e.g. a weapon
                    // pointing out of the block's left side gives Left.
                    var facingDirection = aiMatrix.GetClosestDirection(firstWeaponForwardVector.Value);
                    AiBlockSystem.SetLookAtFacingDirection(Base6Directions.GetDirectionFlag(facingDirection));
                }
                else
                {
                    AiBlockSystem.SetLookAtFacingDirection(Base6Directions.DirectionFlags.None);
                }
            }
            else
            {
                AiBlockSystem.SetLookAtFacingDirection(Base6Directions.DirectionFlags.None);
            }
        }

        /// <summary>
        /// Assigning null turns off static-weapon facing: the set method then always passes None.
        /// </summary>
        public Func<IMyAttackPatternComponent, Vector3?> GetFirstWeaponForwardVector
        {
            get
            {
                return m_getFirstWeaponForwardVector;
            }
            set
            {
                m_getFirstWeaponForwardVector = value;
            }
        }
    }
}
