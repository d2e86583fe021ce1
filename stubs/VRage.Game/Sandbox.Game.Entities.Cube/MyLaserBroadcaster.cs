// Engine stand-in: the broadcasting part of a laser antenna: the antenna it is linked to, if any.
namespace Sandbox.Game.Entities.Cube
{
    public partial class MyLaserBroadcaster : MyDataBroadcaster
    {
        public long? SuccessfullyContacting { get; set; }
    }
}
