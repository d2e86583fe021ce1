// Engine stand-in: the channels of the chat.
namespace VRage.GameServices
{
    public enum ChatChannel
    {
        Global,
        Faction,
        Private,
        GlobalScripted,
        Performance,
        Advert,
        Admin
    }
}
