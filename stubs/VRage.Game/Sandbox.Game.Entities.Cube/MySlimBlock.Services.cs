// Engine stand-in: a block's integrity against its definition's maximum, its deformation and its builder.
using System.Collections.Generic;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MySlimBlock
    {
        public float MaxIntegrity => BlockDefinition?.MaxIntegrity ?? 0f;

        public bool IsFullIntegrity => ComponentStack.IntegrityRatio >= 1f;

        public bool HasDeformation { get; set; }

        public long BuiltBy { get; set; }

        /// <summary>Offline blocks are not built of separate components, so none is missing.</summary>
        public void GetMissingComponents(Dictionary<string, int> addToDictionary) { }

        public void SetIntegrity_Server(float buildIntegrity, float integrity, MyIntegrityChangeEnum integrityChangeType, long grinderOwner) =>
            ComponentStack.IntegrityRatio = MaxIntegrity > 0f ? integrity / MaxIntegrity : 1f;
    }

    public enum MyIntegrityChangeEnum
    {
        Repair
    }
}
