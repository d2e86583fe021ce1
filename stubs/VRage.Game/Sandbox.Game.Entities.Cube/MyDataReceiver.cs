// Engine stand-in: the part of an antenna that receives data.
using VRage.Game.Components;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyDataReceiver : MyEntityComponentBase
    {
    }
}
