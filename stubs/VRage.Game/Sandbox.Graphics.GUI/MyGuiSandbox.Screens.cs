// Engine stand-in: links, message boxes and the game logo; offline no browser opens and nothing is drawn.
using System;
using System.Text;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public enum UrlOpenMode
    {
        SteamOrExternal,
        SteamOrExternalWithConfirm,
        ExternalBrowser
    }

    public static partial class MyGuiSandbox
    {
        public static void OpenUrl(string url, UrlOpenMode openMode) { }

        public static void OpenUrlWithFallback(string url, string serviceName) { }

        public static MyGuiScreenMessageBox CreateMessageBox(MyMessageBoxStyleEnum messageBoxStyle = MyMessageBoxStyleEnum.Error, MyMessageBoxButtonsType buttonType = MyMessageBoxButtonsType.OK,
            StringBuilder messageText = null, StringBuilder messageCaption = null, Action<MyGuiScreenMessageBox.ResultEnum> callback = null) =>
            new MyGuiScreenMessageBox(messageText, messageCaption, callback);

        public static void Show(MyStringId text, MyStringId caption = default(MyStringId), MyMessageBoxStyleEnum type = MyMessageBoxStyleEnum.Error) =>
            AddScreen(CreateMessageBox(type, MyMessageBoxButtonsType.OK, new StringBuilder(text.String), new StringBuilder(caption.String)));

        public static void DrawGameLogo(float transitionAlpha, Vector2 position, float scale) { }
    }
}
