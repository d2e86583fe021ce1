/*
 * Computes radiation exposure from local weather. Exposure is the weather effect's radiation gain
 * scaled by local weather intensity, and only once that intensity reaches the effect's minimum.
 * The sector weather component is looked up from the session and cached.
 */
using Sandbox;
using Sandbox.Common;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Graphics;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRageMath;
using VRageRender;
using Color = VRageMath.Color;

namespace SpaceEngineers.Game
{
	namespace SessionComponents
	{
		namespace HazardSources
		{
			public class MyRadiationHazardWeather : MyRadiationHazardBase
			{
				MySectorWeatherComponent m_weatherSystem;
				protected override float GetCurrentExposureImpl(IMyHazardReceiver receiver)
				{
					var position = receiver.GetPosition();

					// The first call only caches the component and falls through to zero. Weather
					// is evaluated from the next call onward.
					if (m_weatherSystem == null)
					{
						m_weatherSystem = MySession.Static.GetComponent<MySectorWeatherComponent>();
					}
					else
					{
						MyObjectBuilder_WeatherEffect weatherObj;
						if (m_weatherSystem.GetWeather(position, out weatherObj))
						{
							var effectiveIntensity = m_weatherSystem.GetWeatherIntensity(position);

							var w = MyDefinitionManager.Static.GetWeatherEffect(weatherObj.Weather);
							// Weather without a radiation hazard definition, or with no weather
							// definition at all, contributes nothing.
							if (w?.RadiationHazard != null)
							{
								var hazardDef = w.RadiationHazard;

								// For example, a gain of 5 at intensity 0.8 with a minimum of 0.5
								// gives 4. At intensity 0.4, this check fails and the method
								// returns zero.
								if (effectiveIntensity >= hazardDef.MinWeatherIntensity)
								{
									var radiationGain = hazardDef.RadiationGain * effectiveIntensity;

									if (MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER)
										DebugDraw += () =>
										{
											MyRenderProxy.DebugDrawText2D(new Vector2(MyGuiManager.GetHudPixelCoordFromNormalizedCoord(Vector2.One * 0.5f).X, 80f), string.Format("intensity: {0:f2} (required min: {1:f2})", effectiveIntensity, hazardDef.MinWeatherIntensity), Color.FloralWhite, 1, MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_TOP);
										};

									return radiationGain;
								}
							}
						}
					}

					return 0.0f;
				}
			}
		}
	}
}
