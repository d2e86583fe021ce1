// Engine stand-in: the namespace VRage.Math, which the planetary encounters generator imports and takes no type from.
// It stands here and not in stubs/: there, code in other VRage namespaces would find this namespace for Math instead of System.Math.
namespace VRage.Math { internal static class NamespacePlaceholder { } }
