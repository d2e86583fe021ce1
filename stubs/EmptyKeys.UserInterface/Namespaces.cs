// UI framework stand-in: namespaces that the generated views import and take no type from; each holds a placeholder so the imports resolve.
namespace EmptyKeys.UserInterface.Animations { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Charts { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Controls.Input { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Controls.ListView { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Controls.Media { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Core { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Effects { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Interactivity { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Interop { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Markup { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Media.Animation { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Media.Effects { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Renderers { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Shapes { internal static class NamespacePlaceholder { } }
namespace EmptyKeys.UserInterface.Threading { internal static class NamespacePlaceholder { } }
