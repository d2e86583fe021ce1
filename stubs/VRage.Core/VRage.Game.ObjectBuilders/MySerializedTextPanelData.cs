// Engine stand-in: the saved content of one text surface.
namespace VRage.Game.ObjectBuilders
{
    public class MySerializedTextPanelData
    {
    }
}
