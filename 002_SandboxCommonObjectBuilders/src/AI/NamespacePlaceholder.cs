// Placeholder: MyManagementComponents.cs imports this namespace, which holds no builder yet.
namespace Sandbox.Common.ObjectBuilders.AI { internal static class NamespacePlaceholder { } }
