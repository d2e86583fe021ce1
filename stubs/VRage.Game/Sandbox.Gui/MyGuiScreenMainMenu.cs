// Engine stand-in: the main menu; offline it downloads nothing.
using System;
using System.Net;
using Sandbox.Graphics.GUI;

namespace Sandbox.Gui
{
    public partial class MyGuiScreenMainMenu : MyGuiScreenBase
    {
        public event Action<HttpStatusCode, string> OnPromoDownload;

        public void DownloadPromoZip(string url, string targetFile) { }

        public override string GetFriendlyName() => "MyGuiScreenMainMenu";
    }
}
