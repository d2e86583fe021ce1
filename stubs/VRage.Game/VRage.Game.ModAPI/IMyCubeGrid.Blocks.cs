// Engine stand-in: a grid's blocks of a type, as mods see them.
using System.Collections.Generic;
using Sandbox.Game.Entities;

namespace VRage.Game.ModAPI
{
    public partial interface IMyCubeGrid
    {
        IEnumerable<T> GetFatBlocks<T>() where T : MyCubeBlock;
    }
}
