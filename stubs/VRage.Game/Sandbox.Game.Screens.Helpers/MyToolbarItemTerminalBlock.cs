// Engine stand-in: a toolbar item that runs an action of a terminal block: one its block type adds, or a functional block's on/off.
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using VRage.Game;

namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyToolbarItemTerminalBlock : MyToolbarItem
    {
        public MyToolbarItemTerminalBlock(long blockEntityId, string actionId)
        {
            BlockEntityId = blockEntityId;
            ActionId = actionId;
        }

        public long BlockEntityId { get; }

        public string ActionId { get; }

        public MyTerminalBlock Block => MyEntities.GetEntityById(BlockEntityId) as MyTerminalBlock;

        /// <summary>Runs the action of the id that the block's type (or its components) added; a functional block's on/off otherwise.</summary>
        public override bool Activate()
        {
            if (Block != null && MyTerminalControlFactory.GetAction(Block.GetType(), ActionId) is ITerminalAction action)
                return action.Apply(Block);
            if (!(Block is MyFunctionalBlock block))
                return false;
            switch (ActionId)
            {
                case "OnOff": block.Enabled = !block.Enabled; return true;
                case "OnOff_On": block.Enabled = true; return true;
                case "OnOff_Off": block.Enabled = false; return true;
                default: return false;
            }
        }

        public override MyObjectBuilder_ToolbarItem GetObjectBuilder() =>
            new MyObjectBuilder_ToolbarItemTerminalBlock { BlockEntityId = BlockEntityId, _Action = ActionId };
    }
}
