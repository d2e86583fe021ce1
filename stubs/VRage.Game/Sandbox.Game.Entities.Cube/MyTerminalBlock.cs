// Engine stand-in: a block shown in the terminal, with its name and detailed info.
using System.Text;
using VRage.Game;

namespace Sandbox.Game.Entities.Cube
{
    [MyCubeBlockType(typeof(MyObjectBuilder_TerminalBlock))]
    public partial class MyTerminalBlock : MyCubeBlock
    {
        public StringBuilder CustomName { get; } = new StringBuilder();

        public StringBuilder DetailedInfo { get; } = new StringBuilder();

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            Components.ComponentAdded += Components_ComponentAdded;
            base.Init(builder, cubeGrid);
            // A block adds its type's terminal controls once it is made and its definition known.
            CreateTerminalControls();
            CustomName.Clear().Append((builder as MyObjectBuilder_TerminalBlock)?.CustomName ?? BlockDefinition?.DisplayNameText);
            DisplayName = CustomName.ToString();
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_TerminalBlock terminal)
                terminal.CustomName = CustomName.ToString();
            return builder;
        }

        protected virtual void UpdateDetailedInfo(StringBuilder detailedInfo) { }

        /// <summary>Rebuilds the detailed info; a block still being made has none until it enters the scene.</summary>
        public void RefreshCustomInfo()
        {
            if (!InScene)
                return;
            DetailedInfo.Clear();
            UpdateDetailedInfo(DetailedInfo);
        }
    }
}
