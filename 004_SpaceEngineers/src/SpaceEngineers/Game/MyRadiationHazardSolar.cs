/*
 * Computes solar radiation exposure for a hazard receiver. A receiver in a planet's shadow, fully
 * shielded by atmosphere, or blocked by physics geometry toward the sun gets zero. Otherwise it
 * gets the configured gain, reduced by atmospheric protection. The planet set is kept up to date
 * by entity add/remove handlers that the constructor attaches and Unload detaches. When the debug
 * flag is set, each check also appends draw callbacks to DebugDraw. Two more flags enable extra
 * terrain-height and voxel-storage line tests.
 */
using System;
using System.Collections.Generic;
using Sandbox;
using Sandbox.Common;
using Sandbox.Definitions;
using Sandbox.Engine.Physics;
using Sandbox.Engine.Utils;
using Sandbox.Engine.Voxels;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.World;
using Sandbox.Graphics;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.Models;
using VRage.Utils;
using VRageMath;
using VRageRender;
using Color = VRageMath.Color;
using Line = VRageMath.Line;

namespace SpaceEngineers.Game
{
	namespace SessionComponents
	{
		namespace HazardSources
		{
			public class MyRadiationHazardSolar : MyRadiationHazardBase
			{
				/// <summary>
				/// Exposure returned when the sun is visible and there is no atmospheric
				/// protection.
				/// </summary>
				private readonly float m_radiationGain;

				/// <summary>
				/// Filled only through the entity add/remove events, so it holds just the planets
				/// added while this object is subscribed.
				/// </summary>
				readonly HashSet<MyPlanet> m_planets = new HashSet<MyPlanet>();

				public MyRadiationHazardSolar(float radiationGain)
				{
					m_radiationGain = radiationGain;
					MyEntities.OnEntityAdd += MyEntitiesOnOnEntityAdd;
					MyEntities.OnEntityRemove += MyEntitiesOnOnEntityRemove;
				}

				protected override float GetCurrentExposureImpl(IMyHazardReceiver receiver)
				{
					var position = receiver.GetPosition();
					var atmosphericProtectionFactor = 0.0f;

					MyPlanet containingPlanet = null;
					foreach (var planet in m_planets)
					{
						// The sphere uses the planet's minimum radius, so the shadow test covers
						// only the planet's lowest surface level.
						var sphere = new BoundingSphereD(planet.PositionComp.GetPosition(), planet.MinimumRadius);
						var ray = new RayD(position, MySector.DirectionToSunNormalized);
						// A positive hit distance means the planet lies between the receiver and
						// the sun. The receiver is in shadow and exposure ends at once.
						if (ray.Intersects(sphere) > 0)
						{
							if(MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
								DebugDraw += () => { MyRenderProxy.DebugDrawSphere(sphere, Color.Red, 1, false, false, cull: false); };
							return 0.0f;
						}
						// A missed ray returns null, which becomes NaN here, so a miss falls to
						// the green branch. Only a distance of about zero takes the yellow branch.
						if (Math.Abs(ray.Intersects(sphere) ?? double.NaN) < double.Epsilon)
						{
							if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
								DebugDraw += () => { MyRenderProxy.DebugDrawSphere(sphere, Color.Yellow, 1, false, false, cull: false);};
						}
						else
						{
							if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
								DebugDraw += () => { MyRenderProxy.DebugDrawSphere(sphere, Color.Green, 1, false, false, cull: false); };
						}

						// Only the first planet whose bounding box contains the position is used
						// for atmosphere. Full protection (a factor of 1 or more) stops the search
						// with zero.
						if (containingPlanet == null && planet.PositionComp.WorldAABB.Contains(position) == ContainmentType.Contains)
						{
							containingPlanet = planet;
							atmosphericProtectionFactor = GetAtmosphericProtectionFactor(planet, position);
							if (atmosphericProtectionFactor >= 1f)
								return 0.0f; //no deposit inside atmosphere
						}
					}

					var rayFrom = position;
					// Sun visibility is checked along a 3000 m segment toward the sun.
					var rayTo = rayFrom + MySector.DirectionToSunNormalized * 3000;
					if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
						DebugDraw += () =>
						{
						   MyRenderProxy.DebugDrawText2D(new Vector2(MyGuiManager.GetHudPixelCoordFromNormalizedCoord(Vector2.One * 0.5f).X, 140f), string.Format("airDensity: {0:f2}", atmosphericProtectionFactor), Color.FloralWhite, 1, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP);
						   MyRenderProxy.DebugDrawLine3D(rayFrom, rayTo, Color.Red, Color.Green, false, false);
						};
					bool isVisible = false;


					var character = receiver.GetEntity() as MyCharacter;
					if (character != null)
					{
						// A character counts as visible only from an unpressurized cockpit with
						// nothing on the ray. On foot or in a pressurized cockpit, isVisible stays
						// false and exposure is zero.
						var cockpit = character.UsingEntity as MyCockpit;
						if (cockpit != null && !cockpit.BlockDefinition.IsPressurized)
						{
							var pointBlankHit = MyPhysics.CastRay(position, position + MySector.DirectionToSunNormalized * 3000);
							if (pointBlankHit == null)
							{
								isVisible = true;
							}
							else if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
								DebugDraw += () =>
								{
									MyRenderProxy.DebugDrawText3D(pointBlankHit.Value.Position, "x", Color.Green, 1, false);
								};
						}
					}
					else
					{
						var hit = MyPhysics.CastRay(rayFrom, rayTo);
						// For other receivers, a ray that hits the receiver itself still counts as
						// a clear line to the sun.
						if (hit == null || hit.Value.HkHitInfo.GetHitEntity() == receiver.GetEntity())
						{
							isVisible = true;
						}
						else if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
							DebugDraw += () =>
							{
								MyRenderProxy.DebugDrawText3D(hit.Value.Position, "x", Color.Green, 1, false);
							};
					}

					if (isVisible)
						if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER && MyFakes.RADIATION_WIP_SOLAR_QUERY_HEIGHT && containingPlanet != null)
						{
							var v = rayTo - rayFrom;
							var len = v.Length();
							var step = v / len;
							// Samples every 25 m out to 15000 m along the unit sun direction. This
							// goes past the 3000 m ray end.
							for (float dist = 0; dist < 15000f; dist += 25f)
							{
								var p = rayFrom + step * dist;
								var alt = containingPlanet.GetClosestSurfacePointGlobal(p);
								DebugDraw += () =>
								{
									MyRenderProxy.DebugDrawLine3D(p, alt, Color.Wheat, Color.Wheat, false, false);
								};
								// A negative dot product means the sample lies below the closest
								// surface point, as seen from the planet centre, so terrain blocks
								// the sun.
								if (Vector3D.Dot(alt - containingPlanet.PositionComp.GetPosition(), p - alt) < 0) 
									isVisible = false;
							}
						}

					if (isVisible)
						if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER && MyFakes.RADIATION_WIP_SOLAR_QUERY_STORAGE && containingPlanet != null)
						{
							var halfSize = containingPlanet.SizeInMetresHalf;
							var invWorldMatrixScaled = containingPlanet.PositionComp.WorldMatrixInvScaled;
							LineD pointToSunLine = new LineD(rayFrom, rayTo);
							// The line is moved into the voxel storage's local space, shifted by
							// half the planet size so it matches the storage's corner-based
							// coordinates.
							var localLine = new Line((Vector3)Vector3D.Transform(pointToSunLine.From, invWorldMatrixScaled) + halfSize, (Vector3)Vector3D.Transform(pointToSunLine.To, invWorldMatrixScaled) + halfSize, true);

							MyIntersectionResultLineTriangle tri;
							if (containingPlanet.RootVoxel.Storage.GetGeometry().Intersect(ref localLine, out tri, IntersectionFlags.DIRECT_TRIANGLES))
							{
								// Adding PositionLeftBottomCorner maps the local hit back to world
								// space for drawing.
								var hit1 = localLine.From + localLine.Direction * tri.Distance + containingPlanet.PositionLeftBottomCorner;
								DebugDraw += () =>
								{
									MyRenderProxy.DebugDrawText2D(new Vector2(200, 260), "storage hit", Color.FloralWhite, 1, MyGuiDrawAlignEnum.HORISONTAL_LEFT_AND_VERTICAL_TOP);
								};
								DebugDraw += () =>
								{
									MyRenderProxy.DebugDrawText3D(hit1, "hit: " + hit1.ToString("f2"), Color.Green, 1, false);
								};
								isVisible = false;
							}

						}

					// The protection factor is clamped into [0,1]. For example, a gain of 10 with
					// a factor of 0.25 gives 10 × 0.75 = 7.5.
					if (isVisible)
						return m_radiationGain * MathHelper.Clamp(1f - atmosphericProtectionFactor, 0f, 1f);
					

					return 0.0f;
				}

				/// <summary>
				/// Detaches the entity handlers attached in the constructor. Without this, the
				/// static events keep this object alive and keep updating it.
				/// </summary>
				public override void Unload()
				{
					MyEntities.OnEntityAdd -= MyEntitiesOnOnEntityAdd;
					MyEntities.OnEntityRemove -= MyEntitiesOnOnEntityRemove;
				}

				float GetAtmosphericProtectionFactor(MyPlanet planet, Vector3D position)
				{
					// Air density times the generator's protection factor; for example, 0.6 × 0.5
					// gives 0.3. With no Generator, the product is null and ?? gives 1, which
					// means full protection and zero exposure.
					return planet.GetAirDensity(position) * planet.Generator?.SolarRadiationProtectionFactor ?? 1.0f;
				}

				void MyEntitiesOnOnEntityAdd(MyEntity entity)
				{
					var planet = entity as MyPlanet;
					if (planet != null)
					{
						m_planets.Add(planet);
					}
				}

				void MyEntitiesOnOnEntityRemove(MyEntity entity)
				{
					var planet = entity as MyPlanet;
					if (planet != null)
					{
						m_planets.Remove(planet);
					}
				}
			}
		}
	}
}
