// Engine stand-in: a radio antenna: a block that receives and broadcasts by radio; its broadcaster follows the block's switch and
// reaches as far as the builder's radius.
using Sandbox.Common.ObjectBuilders;
using VRage.Game;

namespace Sandbox.Game.Entities.Cube
{
    [MyCubeBlockType(typeof(MyObjectBuilder_RadioAntenna))]
    public partial class MyRadioAntenna : MyFunctionalBlock
    {
        public MyRadioAntenna()
        {
            Components.Add<MyDataReceiver>(new MyRadioReceiver());
            Components.Add<MyDataBroadcaster>(RadioBroadcaster = new MyRadioBroadcaster());
            EnabledChanged += block => RadioBroadcaster.Enabled = Enabled;
        }

        public MyRadioBroadcaster RadioBroadcaster { get; }

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            RadioBroadcaster.Enabled = Enabled;
            RadioBroadcaster.BroadcastRadius = ((MyObjectBuilder_RadioAntenna)builder).BroadcastRadius;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            var builder = (MyObjectBuilder_RadioAntenna)base.GetObjectBuilderCubeBlock(copy);
            builder.BroadcastRadius = RadioBroadcaster.BroadcastRadius;
            return builder;
        }
    }
}
