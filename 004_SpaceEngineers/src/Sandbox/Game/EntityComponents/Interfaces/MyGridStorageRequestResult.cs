using System;

namespace Sandbox.Game.EntityComponents.Interfaces
{
    /// <summary>
    /// The outcome of a grid storage request; validation failures are flags and may be combined.
    /// </summary>
    [Flags]
    public enum MyGridStorageRequestResult
    {
        None = 0,
        SUCCESS = 1 << 0,
        Success = SUCCESS,
        GRID_STORAGE_OPERATION_FAILED = 1 << 1,
        ID_NOT_FOUND = 1 << 2,
        SAVING_CONFLICT = 1 << 3,
        GRIDS_CONFLICT = 1 << 4,
        POSITION_CONFLICT = 1 << 5,
        NotAuthorized = 1 << 6,
        UnknownGridId = 1 << 7,
        NotificationRetrieveFail = 1 << 8,
        NotificationInventoryIsNotEmpty = 1 << 9,
        WorldPcuLimit = 1 << 10,
        IdentityPcuLimit = 1 << 11,
        BlockLimitReached = 1 << 12,
        IsStationary = 1 << 13,
        SplitConstruct = 1 << 14,
        StorageOutOfSlots = 1 << 15,
    }
}
