// Engine stand-in: the member accessor and activator interfaces of the network serializer.
namespace VRage.Network
{
    /// <summary>Reads and writes one member of an owner; an accessor that only rebinds an inherited one keeps these bodies.</summary>
    public interface IMemberAccessor<TOwner, TMember>
    {
        void Set(ref TOwner owner, in TMember value) { }

        void Get(ref TOwner owner, out TMember value) { value = default; }
    }

    public interface IActivator
    {
        object CreateInstance();
    }

    public interface IActivator<T>
    {
        T CreateInstance();
    }
}
