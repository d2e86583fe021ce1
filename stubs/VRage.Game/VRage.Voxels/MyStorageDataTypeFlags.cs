// Engine stand-in: which data of a voxel storage changed.
using System;

namespace VRage.Voxels
{
    [Flags]
    public enum MyStorageDataTypeFlags : byte
    {
        None = 0,
        Content = 1,
        Material = 2,
        ContentAndMaterial = Content | Material
    }
}
