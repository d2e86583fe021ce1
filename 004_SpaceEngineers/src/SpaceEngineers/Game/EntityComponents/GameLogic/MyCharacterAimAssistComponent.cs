/*
 * Gives a player character gamepad aim assist. On the server, a kinematic capsule body follows the
 * character each tick. While the character is iron-sighted, a ray cast forward from the head looks
 * for the first living enemy or neutral character. A hit sets a server-synced flag that lowers
 * look sensitivity through GetSensitivityMultiplier. When a snap is allowed and the line to the
 * target's snap point is clear, the character is asked to snap. On non-dedicated peers, a target
 * recorded by SetSnapTarget is acted on in a later update, which turns the body and head towards
 * it. A definition type carries the ray distance, the multipliers and the capsule size from object
 * builder data.
 */
using System;
using System.Collections.Generic;
using Havok;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Physics;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Character.Components;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Input;
using VRage.ModAPI;
using VRage.Sync;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
    [MyComponentType(typeof(MyCharacterAimAssistComponent), typeof(Sandbox.ModAPI.IMyCharacterAimAssistComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_CharacterAimAssistComponent), true)]
    public class MyCharacterAimAssistComponent : MyUpdatingEntityComponent, IMyCharacterComponent, Sandbox.Game.Entities.Character.Components.IMyCharacterAimAssistComponent, Sandbox.ModAPI.IMyCharacterAimAssistComponent
    {
        /// <summary>
        /// Null when Init received a definition of another type; capsule creation and aiming are
        /// then skipped, and the sensitivity multiplier falls back to 1.
        /// </summary>
        private MyCharacterAimAssistComponentDefinition m_definition;
        /// <summary>
        /// Replicated from the server; clients only set a local default in OnAddedToContainer, so
        /// UpdateAim, which runs on the server, is its real writer.
        /// </summary>
        private Sync<bool, SyncDirection.FromServer> m_isAimAssistSensitivityDecreased;
        /// <summary>
        /// One-shot permission: UpdateAim clears it after every iron-sighted update, whether or not
        /// a snap fired.
        /// </summary>
        private bool m_isAimAssistSnapAllowed;
        /// <summary>
        /// Entity id stored by SetSnapTarget; 0 means no target, and AimAssistSnap returns at once.
        /// </summary>
        private long m_snapTarget;
        /// <summary>
        /// Stays set until an update runs on a non-dedicated peer with a gamepad as the last-used
        /// device, so the snap can be deferred to a later tick.
        /// </summary>
        private bool m_snapTargetChanged;

        public override string ComponentTypeDebugString { get { return "MyCharacterAimAssistComponent"; } }

        public MyPhysicsBody AimAssistPhysics { get; private set; }
        /// <summary>
        /// Equal values are not written, so the synced field is not touched on ticks where
        /// UpdateAim computes the same result.
        /// </summary>
        public bool IsAimAssistSensitivityDecreased { get => m_isAimAssistSensitivityDecreased; set { if (m_isAimAssistSensitivityDecreased == value) return; m_isAimAssistSensitivityDecreased.Value = value; } }
        public bool IsAimAssistSnapAllowed { get => m_isAimAssistSnapAllowed; set { if (m_isAimAssistSnapAllowed == value) return; m_isAimAssistSnapAllowed = value; } }
        /// <summary>
        /// Explicit cast, so it throws if the owning entity is not a MyCharacter.
        /// </summary>
        public Sandbox.Game.Entities.Character.MyCharacter Character { get { return (Sandbox.Game.Entities.Character.MyCharacter)Entity; } }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_definition = definition as MyCharacterAimAssistComponentDefinition;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            // Only the server builds the capsule, so on clients AimAssistPhysics stays null and
            // neither the body sync nor UpdateAim does any work.
            if (Sync.IsServer == true)
            {
                m_isAimAssistSensitivityDecreased.Value = false;
                m_isAimAssistSnapAllowed = false;
                CreateAimAssistPhysics();
            }
            else
            {
                m_isAimAssistSensitivityDecreased.SetLocalValue(false);
                m_isAimAssistSnapAllowed = false;
            }
            NeedsUpdateAfterSimulation = true;
        }
        public override void OnBeforeRemovedFromContainer()
        {
            // Releases the capsule before the base removal runs.
            CloseAimAssistPhysics();
            base.OnBeforeRemovedFromContainer();
        }

        public void CloseAimAssistPhysics()
        {
            if (AimAssistPhysics != null)
            {
                AimAssistPhysics.Close();
                // Clearing the reference makes a second call a no-op and stops
                // UpdateAfterSimulation from touching a closed body.
                AimAssistPhysics = null;
            }
        }

        public void SetPhysicsEnabled(bool enabled)
        {
            if (AimAssistPhysics != null)
            {
                AimAssistPhysics.Enabled = enabled;
            }
        }

        public void ClearPhysics()
        {
            if (AimAssistPhysics != null)
            {
                AimAssistPhysics.Clear();
            }
        }

        /// <summary>
        /// Example with SensitivityMultiplierEnabled 0.5 and SensitivityMultiplierDisabled 1.0:
        /// gamepad last used and flag set returns 0.5; mouse last used returns 1.0 even while the
        /// flag is set.
        /// </summary>
        public float GetSensitivityMultiplier()
        {
            if (m_definition == null)
                return 1.0f;

            if (MyInput.Static.IsJoystickLastUsed == true && IsAimAssistSensitivityDecreased == true)
            {
                return m_definition.SensitivityMultiplierEnabled;
            }

            return m_definition.SensitivityMultiplierDisabled;
        }

        /// <summary>
        /// Only records the request; the turn happens in UpdateAfterSimulation on a non-dedicated
        /// peer.
        /// </summary>
        public void SetSnapTarget(long targetId)
        {
            m_snapTargetChanged = true;
            m_snapTarget = targetId;
        }

        /// <summary>
        /// The capsule is created only in OnAddedToContainer, so once closed here nothing in this
        /// component recreates it.
        /// </summary>
        public void OnCharacterDead()
        {
            CloseAimAssistPhysics();
        }

        public override void UpdateAfterSimulation()
        {
            base.UpdateAfterSimulation();

            if (AimAssistPhysics != null && AimAssistPhysics.Enabled == true)
            {
                // Rigid bodies are positioned in physics-cluster space, so the world translation
                // is converted before the character's matrix is applied to the capsule.
                MatrixD m = Character.PositionComp.WorldMatrixRef;
                m.Translation = AimAssistPhysics.WorldToCluster(m.Translation);
                AimAssistPhysics.RigidBody.SetWorldMatrix(m);

                Vector3 velocity = Vector3.Zero;
                // Keeps the kinematic capsule moving with the character's linear velocity.
                Character.GetLinearVelocity(ref velocity, true);
                AimAssistPhysics.LinearVelocity = velocity;
            }

            // Runs every tick; UpdateAim itself returns early when the capsule is missing or
            // disabled, or the peer is not the server.
            UpdateAim();

            if (Sync.IsDedicated == false)
            {
                // Turn the character towards the snap target when the snap prompt is accepted.
                if (m_snapTargetChanged == true && MyInput.Static.IsJoystickLastUsed == true)
                {
                    m_snapTargetChanged = false;
                    AimAssistSnap();
                }
            }
        }

        private static bool IsGameAssistEnabled()
        {
            // True when the session allows gamepad aim assist, or when there is no multiplayer
            // instance.
            return MySession.Static.Settings.EnableGamepadAimAssist || MyMultiplayer.Static == null; // Aim assist is always enabled in singleplayer
        }

        private void CreateAimAssistPhysics()
        {
            if (Sync.IsServer == true && IsGameAssistEnabled() == true && m_definition != null)
            {
                // Capsule runs from the character origin up local Y for CapsuleHeight with
                // CapsuleRadius; it is kinematic and is driven only by UpdateAfterSimulation.
                HkCapsuleShape shape = new HkCapsuleShape(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, m_definition.CapsuleHeight, 0.0f), m_definition.CapsuleRadius);

                MyPhysicsBody physics = new MyPhysicsBody(Character, RigidBodyFlag.RBF_KINEMATIC);
                physics.CreateFromCollisionObject((HkShape)shape, Vector3.Zero, Character.PositionComp.WorldMatrixRef, null, 19);
                AimAssistPhysics = physics;
            }
        }

        private void UpdateAim()
        {
            // These early returns leave IsAimAssistSensitivityDecreased at whatever value it last
            // had.
            if (AimAssistPhysics == null || AimAssistPhysics.Enabled == false || m_definition == null)
                return;

            if (Sync.IsServer == false || IsGameAssistEnabled() == false || Character.ControllerInfo?.Controller?.Player == null)
                return;

            bool isAimOnTarget = false;

            // When not iron-sighted, isAimOnTarget stays false, so the sensitivity flag is
            // cleared, and snap permission is kept for a later aimed tick.
            if (Character.IsIronSighted == true)
            {
                MatrixD headMatrix = Character.GetHeadMatrix(true, true, false, false, false);
                Vector3D rayStart = headMatrix.Translation;
                Vector3D rayEnd = rayStart + m_definition.AimAssistDistance * headMatrix.Forward;
                // Hits are walked in the order CastRay_AllHits returns them, and the first
                // decisive hit ends the search.
                List<MyPhysics.HitInfo> hits = MyPhysics.CastRay_AllHits(rayStart, rayEnd);

                MyCharacter targetCharacter = null;
                foreach(var hit in hits)
                {
                    // Own capsule, own character and dead characters are skipped; the first
                    // non-character hit acts as a blocker and ends the search with no target.
                    if(hit.HkHitInfo.Body == AimAssistPhysics.RigidBody)
                    {
                        continue;
                    }
                    IMyEntity hitEnt = hit.HkHitInfo.GetHitEntity();
                    if(hitEnt == Character)
                    {
                        continue;
                    }
                    if(!(hitEnt is MyCharacter))
                    {
                        break;
                    }
                    var hitCharacter = hitEnt as MyCharacter;
                    if(hitCharacter.IsDead)
                    {
                        continue;
                    }
                    // Characters of any other relation are passed over rather than blocking, so
                    // the ray can reach an enemy behind a friend.
                    var relation = MyIDModule.GetRelationPlayerPlayer(Character.GetPlayerIdentityId(), hitCharacter.GetPlayerIdentityId());
                    if(relation == MyRelationsBetweenPlayers.Enemies || relation == MyRelationsBetweenPlayers.Neutral)
                    {
                        targetCharacter = hitCharacter;
                        break;
                    }
                }

                if (targetCharacter != null)
                {
                    isAimOnTarget = true;

                    if (IsAimAssistSnapAllowed == true)
                    {
                        Vector3D snapPoint = targetCharacter.GetAimAssistSnapPoint();
                        // A second ray from the head to the target's snap point confirms line of
                        // sight before the snap request.
                        List<MyPhysics.HitInfo> snapHits = MyPhysics.CastRay_AllHits(rayStart, snapPoint);

                        bool isObstructed = false;
                        foreach (var snapHit in snapHits)
                        {
                            if (snapHit.HkHitInfo.Body == AimAssistPhysics.RigidBody)
                            {
                                continue;
                            }
                            IMyEntity snapEnt = snapHit.HkHitInfo.GetHitEntity();
                            if (snapEnt == Character)
                            {
                                continue;
                            }
                            var snapCharacter = snapEnt as MyCharacter;
                            if (snapCharacter == null)
                            {
                                isObstructed = true;
                                break;
                            }
                            if (snapCharacter.IsDead)
                            {
                                continue;
                            }
                            // The first living character on this ray decides: the target itself
                            // means clear, any other character means obstructed.
                            if (snapCharacter != targetCharacter)
                            {
                                isObstructed = true;
                            }
                            break;
                        }

                        if (isObstructed == false)
                        {
                            Character.ActivateSnapFromComponent(targetCharacter.EntityId);
                        }
                    }
                }

                // Consumes the permission, so each snap needs a fresh allow from outside.
                IsAimAssistSnapAllowed = false;
            }

            IsAimAssistSensitivityDecreased = isAimOnTarget;
        }
        
        private void AimAssistSnap()
        {
            if (m_snapTarget == 0)
                return;

            MyEntity entity = MyEntities.GetEntityById(m_snapTarget);
            if (entity == null)
                return;

            // No turning while the character is on a ladder.
            if(Character.IsOnLadder)
                return;

            // Jetpack branch: the body faces along the full head-to-target direction, including
            // its vertical part, with the current up vector.
            if (Character.JetpackRunning)
            {
                // Use head forward when using a jetpack
                Vector3D headPos = Character.GetHeadMatrix(false, false, false, false, false).Translation;
                Vector3D startingPos = Character.PositionComp.GetPosition();
                Vector3 up = Character.PositionComp.WorldMatrixRef.Up;

                Vector3D targetPosition;
                MyCharacter character = entity as MyCharacter;
                if (character != null)
                {
                    targetPosition = character.GetAimAssistSnapPoint();
                }
                else
                {
                    // Non-character targets are aimed at their world bounding-box centre.
                    targetPosition = entity.PositionComp.WorldAABB.Center;
                }

                Vector3 dirFlat = Vector3.Normalize(targetPosition - headPos);
                MatrixD targetMatrix = MatrixD.CreateWorld(startingPos, dirFlat, up);

                Character.PositionComp.SetWorldMatrix(ref targetMatrix);
            }
            else
            {
                // Horizontal movement and rotation 
                Vector3D startingPos = Character.PositionComp.GetPosition();

                Vector3D position;
                MyCharacter character = entity as MyCharacter;
                if (character != null)
                {
                    position = character.GetAimAssistSnapPoint();
                }
                else
                {
                    position = entity.PositionComp.WorldAABB.Center;
                }

                Vector3 up = Character.PositionComp.WorldMatrixRef.Up;
                Vector3 dir = position - startingPos;
                // Projects the direction onto the plane normal to up. Example: dir (3,4,0), up
                // (0,1,0): the dot product is 4, and (3,4,0) minus 4·(0,1,0) gives (3,0,0), which
                // normalizes to (1,0,0).
                Vector3 dirFlat = Vector3.Normalize(dir - Vector3.Dot(dir, up) * up);

                MatrixD targetMatrix = MatrixD.CreateWorld(startingPos, dirFlat, up);
                Character.PositionComp.SetWorldMatrix(ref targetMatrix);


                // Vertical rotation (purely visual). Do it directly so we would not require MP sync
                MatrixD headMatrix = Character.GetHeadMatrix(true, true, false, false, false);

                Vector3 viewForward = headMatrix.Forward;
                Vector3 targetDir = Vector3.Normalize(position - headMatrix.Translation);
                Vector3 headRight = Vector3.Cross(headMatrix.Right, targetDir);
                // The angle between the view and the target comes from the arc cosine of the dot
                // product of the two unit vectors, and the sign from the cross product with the
                // head's right axis decides whether the view tilts up or down.
                float angle = (float)Math.Acos(Vector3.Dot(viewForward, targetDir));
                float multiplier = Math.Sign(Vector3.Dot(viewForward, headRight));

                // 57.2958 converts radians to degrees, so 0.5236 rad becomes about 30 degrees of
                // head pitch change.
                Character.SetHeadLocalXAngle(Character.HeadLocalXAngle - multiplier * angle * 57.2958f);
            }
        }
    }

    /// <summary>
    /// Tuning values for the aim assist component, read from and written back to its object
    /// builder.
    /// </summary>
    [MyDefinitionType(typeof(MyObjectBuilder_CharacterAimAssistComponentDefinition))]
    public class MyCharacterAimAssistComponentDefinition : MyComponentDefinitionBase
    {
        /// <summary>
        /// Length of the iron-sight ray from the head, in world units.
        /// </summary>
        public float AimAssistDistance;
        /// <summary>
        /// Multiplier returned while the target flag is set and a gamepad was last used;
        /// SensitivityMultiplierDisabled is returned in all other cases.
        /// </summary>
        public float SensitivityMultiplierEnabled;
        public float SensitivityMultiplierDisabled;
        public float CapsuleHeight;
        public float CapsuleRadius;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var obBuilder = builder as MyObjectBuilder_CharacterAimAssistComponentDefinition;

            AimAssistDistance = obBuilder.AimAssistDistance;
            SensitivityMultiplierEnabled = obBuilder.SensitivityMultiplierEnabled;
            SensitivityMultiplierDisabled = obBuilder.SensitivityMultiplierDisabled;
            CapsuleHeight = obBuilder.CapsuleHeight;
            CapsuleRadius = obBuilder.CapsuleRadius;
        }

        /// <summary>
        /// Writes back the same five fields Init reads, so a round trip keeps them unchanged.
        /// </summary>
        public override MyObjectBuilder_DefinitionBase GetObjectBuilder()
        {
            var obBuilder = base.GetObjectBuilder() as MyObjectBuilder_CharacterAimAssistComponentDefinition;

            obBuilder.AimAssistDistance = AimAssistDistance;
            obBuilder.SensitivityMultiplierEnabled = SensitivityMultiplierEnabled;
            obBuilder.SensitivityMultiplierDisabled = SensitivityMultiplierDisabled;
            obBuilder.CapsuleHeight = CapsuleHeight;
            obBuilder.CapsuleRadius = CapsuleRadius;

            return obBuilder;
        }
    }
}
