// Engine stand-in: namespaces that part 002 imports and takes no type from yet; each holds a placeholder so the imports resolve.
namespace VRage.Collections { internal static class NamespacePlaceholder { } }
namespace VRage.Data { internal static class NamespacePlaceholder { } }
namespace VRage.Definitions.ComponentSystem { internal static class NamespacePlaceholder { } }
namespace VRage.Game.Components { internal static class NamespacePlaceholder { } }
namespace VRage.Game.Entity { internal static class NamespacePlaceholder { } }
namespace VRage.Game.ModAPI { internal static class NamespacePlaceholder { } }
namespace VRage.Game.ObjectBuilders.VisualScripting { internal static class NamespacePlaceholder { } }
namespace VRage.Game.SessionComponents { internal static class NamespacePlaceholder { } }
namespace VRage.Library.Collections { internal static class NamespacePlaceholder { } }
namespace VRage.Library.Serialization { internal static class NamespacePlaceholder { } }
namespace VRage.Library.Utils { internal static class NamespacePlaceholder { } }
namespace VRage.ObjectBuilders.ComponentSystem { internal static class NamespacePlaceholder { } }
namespace VRage.ObjectBuilders.Definitions.Equipment { internal static class NamespacePlaceholder { } }
namespace VRage.Sync { internal static class NamespacePlaceholder { } }
namespace Sandbox.Definitions { internal static class NamespacePlaceholder { } }
namespace Sandbox.ModAPI.Interfaces { internal static class NamespacePlaceholder { } }
