// Engine stand-in: an object that network events may be raised on.
namespace VRage.Network
{
    public interface IMyEventOwner
    {
    }
}
