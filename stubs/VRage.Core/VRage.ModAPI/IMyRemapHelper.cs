// Engine stand-in: gives pasted or copied builders new entity ids.
namespace VRage.ModAPI
{
    public interface IMyRemapHelper
    {
        long RemapEntityId(long oldEntityId);
    }
}
