/*
 * Declares an object-builder definition class derived from MyObjectBuilder_ComponentDefinitionBase
 * that adds no fields of its own, only nested accessor types and an activator. Each accessor
 * derives from one of the __n-named base types and implements IMemberAccessor over this builder,
 * with a value type of string, string[], bool, SerializableDefinitionId or MyStringHash. Their
 * bodies are empty, so any member logic is inherited. The activator creates default-constructed
 * instances through either the non-generic or the generic IActivator interface.
 */
using ProtoBuf;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	[ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[MyObjectBuilderDefinition(null, null)]
	public class MyObjectBuilder_ChatBroadcastEntityComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
	{
		/// <summary>
		/// The empty body means every member comes from __n370fb432b46683ccfa60d93f; the
		/// IMemberAccessor type arguments fix the owner to this builder and the value type to
		/// string.
		/// </summary>
		protected class ComponentDefinitionStringAccessor : __n370fb432b46683ccfa60d93f, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string>
		{
		}

		/// <summary>
		/// The sibling accessors below follow the same pattern and differ only in their base type
		/// and in a value type of string, string[], bool or MyStringHash.
		/// </summary>
		protected class DefinitionIdAccessor : __n75640c492c5d3c9b0b2a40c5, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, SerializableDefinitionId>
		{
		}

		protected class DefinitionStringAccessor1 : __ndb746199c98f22d457cae32b, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string>
		{
		}

		protected class DefinitionStringAccessor2 : __nd811046a9b41dd5f805dd5e3, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string>
		{
		}

		protected class DefinitionStringArrayAccessor1 : __n343928fb4e86d32d233b0a9c, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string[]>
		{
		}

		protected class DefinitionBoolAccessor1 : __nd42a9dbe7b3db29c918497a5, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, bool>
		{
		}

		protected class DefinitionBoolAccessor2 : __na624296d519c295f2b1d4090, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, bool>
		{
		}

		protected class DefinitionBoolAccessor3 : __n286d19a6f021031dd544f46c, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, bool>
		{
		}

		protected class DefinitionStringAccessor3 : __n08e52cf34c81045017439db6, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string>
		{
		}

		protected class DefinitionStringArrayAccessor2 : __nee9516eefbb18f88195046de, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string[]>
		{
		}

		protected class BuilderStringHashAccessor1 : __ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, MyStringHash>
		{
		}

		protected class BuilderStringAccessor1 : __n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string>
		{
		}

		protected class BuilderStringHashAccessor2 : __nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, MyStringHash>
		{
		}

		protected class BuilderStringAccessor2 : __n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_ChatBroadcastEntityComponentDefinition, string>
		{
		}

		/// <summary>
		/// Each explicit CreateInstance implementation builds a new instance on every call, so
		/// nothing is cached or shared between callers.
		/// </summary>
		private class ChatBroadcastEntityComponentDefinitionActivator : IActivator, IActivator<MyObjectBuilder_ChatBroadcastEntityComponentDefinition>
		{
			object IActivator.CreateInstance()
			{
				return new MyObjectBuilder_ChatBroadcastEntityComponentDefinition();
			}

			MyObjectBuilder_ChatBroadcastEntityComponentDefinition IActivator<MyObjectBuilder_ChatBroadcastEntityComponentDefinition>.CreateInstance()
			{
				return new MyObjectBuilder_ChatBroadcastEntityComponentDefinition();
			}
		}
	}
}
