// Engine stand-in: the screen of a block: what it shows, and the textures selected to draw from its list (offline nothing is drawn).
using System;
using System.Collections.Generic;
using System.Linq;
using Sandbox.Definitions;
using VRage.Game.GUI.TextPanel;

namespace Sandbox.Game.Entities.Blocks
{
    public partial class MyTextPanelComponent : Sandbox.ModAPI.Ingame.IMyTextSurface
    {
        public const string DEFAULT_ONLINE_TEXTURE = "Online";
        public const string DEFAULT_OFFLINE_TEXTURE = "Offline";

        public ContentType ContentType { get; set; }

        public bool UseOnlineTexture { get; set; }

        public bool UniqueTexturesOnly { get; set; }

        public int Area => 0;

        public List<MyLCDTextureDefinition> Definitions { get; } = MyDefinitionManager.Static.GetLCDTexturesDefinitions();

        public List<MyLCDTextureDefinition> SelectedTexturesToDraw { get; } = new List<MyLCDTextureDefinition>();

        /// <summary>The texture drawn now; "EMPTY" when the renderer was told to draw nothing.</summary>
        public string RenderTexture { get; private set; }

        public event Action<MyTextPanelComponent> OnSelectedTextureChanged;

        public static string GetPathForID(string id) => MyDefinitionManager.Static.GetDefinition<MyLCDTextureDefinition>(id)?.TexturePath;

        /// <summary>Shows the texture of a working or a switched-off screen and returns its name.</summary>
        public string SetDefaultTexture(bool isWorking)
        {
            RenderTexture = isWorking ? DEFAULT_ONLINE_TEXTURE : DEFAULT_OFFLINE_TEXTURE;
            return RenderTexture;
        }

        public void ClearSelectedItems() => SelectedTexturesToDraw.Clear();

        public void ReleaseTexture(bool useEmptyTexture = false) { }

        /// <summary>Selects textures from the list; a pick on the image list raises the change, a block's own selection (raiseChanged false) does not.</summary>
        public void SelectItems(int[] selection, bool raiseChanged = true)
        {
            foreach (int index in selection.Where(i => i >= 0 && i < Definitions.Count))
                SelectedTexturesToDraw.Add(Definitions[index]);
            RenderTexture = SelectedTexturesToDraw.FirstOrDefault()?.TexturePath ?? RenderTexture;
            if (raiseChanged)
                OnSelectedTextureChanged?.Invoke(this);
        }

        public void ChangeRenderTexture(int area, string textureName, bool useOnlineTexture) => RenderTexture = textureName;

        // The script a screen runs (a world or a test sets it).
        public string Script { get; set; }
    }

    /// <summary>Engine stand-in: a block that has a screen.</summary>
    public partial interface IMyTextPanelComponentOwner
    {
        MyTextPanelComponent PanelComponent { get; }
    }

    /// <summary>Engine stand-in: the screens of a block with more than one.</summary>
    public partial class MyMultiTextPanelComponent
    {
        public List<MyTextPanelComponent> Panels { get; } = new List<MyTextPanelComponent>();

        /// <summary>Each panel shows its selected textures again when working, its default otherwise, and its offline look when not working.</summary>
        public void UpdateScreen(bool isWorking)
        {
            foreach (MyTextPanelComponent panel in Panels)
            {
                if (isWorking && panel.SelectedTexturesToDraw.Count > 0)
                    panel.ChangeRenderTexture(panel.Area, panel.SelectedTexturesToDraw[0].TexturePath, true);
                else
                    panel.SetDefaultTexture(isWorking);
            }
        }
    }
}
