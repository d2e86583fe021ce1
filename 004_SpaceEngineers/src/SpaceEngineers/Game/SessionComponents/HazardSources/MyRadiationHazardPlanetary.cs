/*
 * Computes radiation from the planet closest to the receiver, based on the receiver's distance
 * from that planet's center. A planet that defines a radiation start or end height irradiates only
 * a band within its hill range, fading toward the top. Any other planet gives full gain below its
 * highest terrain and fades out up to half its world box width.
 */
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities;
using Sandbox.Graphics;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.SessionComponents.HazardSources
{
    public class MyRadiationHazardPlanetary : MyRadiationHazardBase
    {
        protected override float GetCurrentExposureImpl(Sandbox.ModAPI.IMyHazardReceiver receiver)
        {
            Vector3D currentPos = receiver.GetPosition();
            MyPlanet closestPlanet = MyGamePruningStructure.GetClosestPlanet(currentPos);
            // Only the closest planet is checked, and only when its generator has a positive
            // RadiationGain.
            if (closestPlanet != null && closestPlanet.Generator.RadiationGain > 0f)
            {
                // This is the distance from the planet center, compared against radii below, not a
                // height above the surface.
                float playerAlt = (float)(closestPlanet.PositionComp.WorldMatrix.Translation - currentPos).Length();
                if (closestPlanet.Generator.RadiationStartHeight.HasValue || closestPlanet.Generator.RadiationEndHeight.HasValue)
                {
                    // Start and end are fractions of the hill range clamped to 0..1; a missing
                    // start defaults to 0 and a missing end to 1.
                    float radStart = MathHelper.Clamp(closestPlanet.Generator.RadiationStartHeight ?? 0f, 0f, 1f);
                    float radEnd = MathHelper.Clamp(closestPlanet.Generator.RadiationEndHeight ?? 1f, 0f, 1f);
                    float roughness = closestPlanet.Provider.Shape.MaxHillHeight - closestPlanet.Provider.Shape.MinHillHeight;
                    float baseLine = closestPlanet.Provider.Shape.Radius + closestPlanet.Provider.Shape.MinHillHeight;
                    // Example: Radius 60000, MinHillHeight 0, MaxHillHeight 6000, start 0.5 and
                    // end 1 give a band from 63000 to 66000; at 64500 the factor is (1500/3000)^2
                    // = 0.25.
                    float minWorld = baseLine + radStart * roughness;
                    float maxWorld = baseLine + radEnd * roughness;
                    float factor = 0f;
                    // Outside the open band the factor stays 0, so no radiation is returned.
                    if (playerAlt > minWorld && playerAlt < maxWorld)
                    {
                        factor = GetEasingFactorSquared(minWorld, playerAlt, maxWorld);
                    }
                    if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
                    {
                        DebugDraw += () =>
                        {
                            MyRenderProxy.DebugDrawText2D(new Vector2(MyGuiManager.GetHudPixelCoordFromNormalizedCoord(Vector2.One * 0.5f).X, 50f), $"base: {baseLine:f2}, min: {minWorld:f2}, max: {maxWorld:f2}, my alt: {playerAlt:f2}, factor: {factor:f4}", Color.FloralWhite, 1f, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP, false);
                        };
                    }
                    return closestPlanet.Generator.RadiationGain * factor;
                }
                else
                {
                    float peakTerrain = closestPlanet.Provider.Shape.Radius + closestPlanet.Provider.Shape.MaxHillHeight;
                    float outerRadius = (float)closestPlanet.PositionComp.WorldAABB.Extents.X / 2f;
                    // Anywhere below the highest possible terrain receives the full gain.
                    if (playerAlt < peakTerrain)
                    {
                        return closestPlanet.Generator.RadiationGain;
                    }
                    else if (playerAlt < outerRadius)
                    {
                        if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
                        {
                            DebugDraw += () =>
                            {
                                MyRenderProxy.DebugDrawText2D(new Vector2(MyGuiManager.GetHudPixelCoordFromNormalizedCoord(Vector2.One * 0.5f).X, 50f), $"min: {peakTerrain:f2}, max: {outerRadius:f2}, my alt: {playerAlt:f2}", Color.FloralWhite, 1f, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP, false);
                            };
                        }
                        // Beyond the outer radius the method falls through to 0.
                        return closestPlanet.Generator.RadiationGain * GetEasingFactorSquared(peakTerrain, playerAlt, outerRadius);
                    }
                }
            }
            return 0f;
        }

        /// <summary>
        /// Squared linear falloff that is 1 at min and 0 at max. Callers pass only min &lt;= val
        /// &lt; max, so range is always positive.
        /// </summary>
        private float GetEasingFactorSquared(float min, float val, float max)
        {
            float range = max - min;
            float factor = (max - val) / range;
            return factor * factor;
        }
    }

}
