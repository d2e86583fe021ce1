// Engine stand-in: names the item type of a list whose items may be builders derived from T; MyObjectBuilderSerializer saves such items with their own type.
namespace VRage.Serialization
{
    public class MyAbstractXmlSerializer<T>
    {
    }
}
