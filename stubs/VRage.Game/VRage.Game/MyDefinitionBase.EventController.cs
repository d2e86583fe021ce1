// Engine stand-in: the localized display name of a definition, when it has one.
using VRage.Utils;

namespace VRage.Game
{
    public partial class MyDefinitionBase
    {
        public MyStringId? DisplayNameEnum;
    }
}
