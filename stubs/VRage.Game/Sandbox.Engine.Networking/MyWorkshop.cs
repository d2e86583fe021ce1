// Engine stand-in: the workshop; offline nothing is subscribed, opened or downloaded.
using System;
using VRage.Game;
using VRage.GameServices;

namespace Sandbox.Engine.Networking
{
    public static partial class MyWorkshop
    {
        public static string[] ScenarioCategories { get; } = new string[0];

        public static void OpenWorkshopBrowser(string tag, Action onClose) { }

        public static void CreateWorldInstanceAsync(MyWorkshopItem item, MyWorkshopPathInfo pathInfo, bool overwrite, MyOnlineModeEnum onlineMode, Action<MyGameServiceCallResult, string> callback)
        {
            callback?.Invoke(MyGameServiceCallResult.NotAvailable, null);
        }

        public partial struct MyWorkshopPathInfo
        {
            public static MyWorkshopPathInfo CreateWorldInfo() => new MyWorkshopPathInfo();
        }
    }
}
