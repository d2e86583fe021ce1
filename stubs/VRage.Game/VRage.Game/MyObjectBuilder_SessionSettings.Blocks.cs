// Engine stand-in: how far a broadcast controller of an offline owner transmits.
namespace VRage.Game
{
    public partial class MyObjectBuilder_SessionSettings
    {
        public int BroadcastControllerMaxOfflineTransmitDistance = 20000;
    }
}
