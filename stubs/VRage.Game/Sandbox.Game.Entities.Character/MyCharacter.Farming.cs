// Engine stand-in: the seed the character holds, who controls it, and its controls context.
using Sandbox.Game.World;
using VRage.Game;
using VRage.Utils;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public MyDefinitionId? EquippedSeedItemId { get; set; }

        public MyControllerInfo ControllerInfo { get; } = new MyControllerInfo();

        public MyStringId ControlContext => MySpaceBindingCreator.CX_CHARACTER;
    }
}
