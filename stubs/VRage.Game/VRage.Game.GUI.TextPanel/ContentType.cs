// Engine stand-in: what a text panel shows.
namespace VRage.Game.GUI.TextPanel
{
    public enum ContentType : byte
    {
        NONE,
        TEXT_AND_IMAGE,
        IMAGE,
    }
}
