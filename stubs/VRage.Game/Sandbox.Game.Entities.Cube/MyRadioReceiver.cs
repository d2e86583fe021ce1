// Engine stand-in: the receiving part of a radio antenna.
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyRadioReceiver : MyDataReceiver
    {
    }
}
