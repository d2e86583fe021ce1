/*
 * Declares a protobuf-contract class with no members of its own, plus a nested activator whose two
 * CreateInstance implementations each return a new, default-constructed CharacterSitAnimations.
 */
using ProtoBuf;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	[ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class CharacterSitAnimations
	{
		/// <summary>
		/// Both interface methods are explicit implementations, so callers reach them only through
		/// an IActivator or IActivator&lt;CharacterSitAnimations&gt; reference.
		/// </summary>
		private class CharacterSitAnimationsActivator : IActivator, IActivator<CharacterSitAnimations>
		{
			object IActivator.CreateInstance()
			{
				return new CharacterSitAnimations();
			}

			CharacterSitAnimations IActivator<CharacterSitAnimations>.CreateInstance()
			{
				return new CharacterSitAnimations();
			}
		}
	}
}
