// Engine stand-in: who raised the network event being handled; in the offline session, always this machine.
namespace VRage.Network
{
    public struct MyEventContext
    {
        public static MyEventContext Current { get; set; }

        public EndpointId Sender;

        public bool IsLocallyInvoked;
    }
}
