// Engine stand-in: the kinds of glare of a light.
namespace VRageRender.Lights
{
    public enum MyGlareTypeEnum
    {
        Normal,
    }
}
