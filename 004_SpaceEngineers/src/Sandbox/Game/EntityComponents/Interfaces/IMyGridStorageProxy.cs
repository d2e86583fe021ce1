using System;
using VRageMath;

namespace Sandbox.Game.EntityComponents.Interfaces
{
    /// <summary>
    /// The block side of grid storage: where grids are stored from and spawned back, and who is told how a request ended.
    /// </summary>
    public interface IMyGridStorageProxy
    {
        bool PrecisePlacementMode { get; }

        MatrixD GetWorldMatrix();

        bool IsOperational();

        Vector3D? GetSuggestedSpawnPosition();

        void OnGridStorageDepositRequestFinished(MyGridStorageRequestResult result, ulong? callerEndpointId);

        void OnGridStorageRetrievalRequestFinished(MyGridStorageRequestResult result, ulong? callerEndpointId);

        void NotifyOrderDataDirty();
    }
}
