/*
 * Extends the assembler builder with a serialized spawn name that defaults to an empty string.
 */
using ProtoBuf;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_SurvivalKit : MyObjectBuilder_Assembler
	{
		[ProtoMember(1)]
		public string SpawnName = "";
	}
}
