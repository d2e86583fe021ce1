// Engine stand-in: a physics shape with its mass properties, when they are known.
namespace Havok
{
    public partial class HkShapeMassHolder
    {
        public HkMassProperties? MassProperties { get; set; }
    }

    public partial struct HkMassProperties
    {
        public float Mass;
    }
}
