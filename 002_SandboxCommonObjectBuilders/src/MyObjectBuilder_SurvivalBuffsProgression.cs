/*
 * Declares an empty protobuf-serializable component builder that carries only the fields its base
 * builder defines.
 */
using ProtoBuf;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_SurvivalBuffsProgression : MyObjectBuilder_ComponentBase
	{
	}
}
