// Engine stand-in: the id of a network endpoint (a player's machine).
namespace VRage.Network
{
    public struct EndpointId
    {
        public readonly ulong Value;

        public EndpointId(ulong value)
        {
            Value = value;
        }

        public bool IsNull => Value == 0;

        public static EndpointId Null => default;
    }
}
