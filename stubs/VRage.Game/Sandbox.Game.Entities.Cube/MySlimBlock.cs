// Engine stand-in: a block's place in its grid; a block with logic of its own holds it as FatBlock.
using System;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MySlimBlock : IMySlimBlock
    {
        public MyCubeGrid CubeGrid { get; internal set; }

        public MyCubeBlock FatBlock { get; internal set; }

        public MyCubeBlockDefinition BlockDefinition => FatBlock?.BlockDefinition;

        public Vector3I Position;

        public Vector3I Min;

        public Vector3I Max;

        // Whether a block is functional, and who hears when that changes (its component stack's change is passed on, its block works or stops first).
        // Its integrity falling below its definition's critical ratio stops it, rising to it makes it functional again; at none left the block
        // leaves its grid.
        public MySlimBlock()
        {
            ComponentStack.IsFunctionalChanged += () =>
            {
                FatBlock?.UpdateIsWorking();
                IsFunctionalChanged?.Invoke(this);
            };
            ComponentStack.IntegrityChanged += (stack, oldRatio, newRatio) =>
            {
                float critical = BlockDefinition?.CriticalIntegrityRatio ?? 0f;
                if ((oldRatio < critical) != (newRatio < critical))
                    ComponentStack.IsFunctional = newRatio >= critical;
                if (newRatio <= 0f && oldRatio > 0f)
                    CubeGrid?.RemoveBlock(this);
            };
        }

        public bool IsFunctional => ComponentStack.IsFunctional;

        public event Action<MySlimBlock> IsFunctionalChanged;

        public void SubscribeForIsFunctionalChanged(Action<MySlimBlock> handler) => IsFunctionalChanged += handler;

        public void UnsubscribeFromIsFunctionalChanged(Action<MySlimBlock> handler) => IsFunctionalChanged -= handler;

        // A block's component stack, its grid, and whether a grid split is moving it.
        public MyComponentStack ComponentStack { get; } = new MyComponentStack();

        IMyCubeBlock IMySlimBlock.FatBlock => FatBlock;

        IMyCubeGrid IMySlimBlock.CubeGrid => CubeGrid;

        public bool IsMovedBySplit { get; set; }
    }
}
