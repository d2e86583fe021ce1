using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using VRage;
using VRage.Game;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Game.World
{
    /// <summary>
    /// Keeps stored grids as files in the world's folder (GridsStorage/&lt;id&gt;.xml): stores a grid's builder,
    /// lists the details of what is stored, spawns a stored grid back and deletes its file.
    /// </summary>
    public class MyGridStorageHelper
    {
        public enum MyGridLoadStatus
        {
            InternalFailure,
            Success,
            WorldsConflict,
            GridsConflict,
            PositionObstructed,
            LimitsExceeded,
        }

        public class MyGridLoadResult
        {
            public bool IsFinished;

            public MyGridLoadStatus Status;
        }

        public static MyGridStorageHelper Instance { get; } = new MyGridStorageHelper();

        private string m_tempRoot;

        private string Folder
        {
            get
            {
                string root = MySession.Static.CurrentPath ?? (m_tempRoot ??= Directory.CreateTempSubdirectory().FullName);
                return Directory.CreateDirectory(Path.Combine(root, "GridsStorage")).FullName;
            }
        }

        private string FileOf(Guid id) => Path.Combine(Folder, id + ".xml");

        /// <summary>Writes the grid's builder under a new id and returns the id with the grid's details; no id if it can't be written.</summary>
        public (Guid?, MyObjectBuilder_SavedGridDetails) StoreGrid(MyCubeGrid grid, string name, bool overrideSaveAsId)
        {
            var builder = (MyObjectBuilder_CubeGrid)grid.GetObjectBuilder();
            if (!string.IsNullOrEmpty(name))
                builder.DisplayName = name;
            Guid id = Guid.NewGuid();
            try
            {
                MyObjectBuilderSerializer.SerializeXML(FileOf(id), builder);
            }
            catch (IOException)
            {
                return (null, null);
            }
            return (id, GetDetails(builder));
        }

        /// <summary>The details of each stored grid by its id (of those the filter accepts, if one is given).</summary>
        public Dictionary<Guid, MyObjectBuilder_SavedGridDetails> GetDetails(Func<Guid, bool> filter)
        {
            var result = new Dictionary<Guid, MyObjectBuilder_SavedGridDetails>();
            foreach (string file in Directory.GetFiles(Folder, "*.xml"))
            {
                if (Guid.TryParse(Path.GetFileNameWithoutExtension(file), out Guid id) && (filter == null || filter(id))
                    && MyObjectBuilderSerializer.DeserializeXML(file, out MyObjectBuilder_CubeGrid builder))
                    result[id] = GetDetails(builder);
            }
            return result;
        }

        private static MyObjectBuilder_SavedGridDetails GetDetails(MyObjectBuilder_CubeGrid builder)
        {
            float size = builder.GridSizeEnum == MyCubeSize.Large ? 2.5f : 0.5f;
            var details = new MyObjectBuilder_SavedGridDetails
            {
                DisplayName = builder.DisplayName,
                BlockCount = builder.CubeBlocks.Count,
                PcuCount = builder.CubeBlocks.Sum(block => MyDefinitionManager.Static.GetCubeBlockDefinition(new MyDefinitionId(block.TypeId, block.SubtypeId))?.PCU
                    ?? MyCubeBlockDefinition.PCU_CONSTRUCTION_STAGE_COST),
                GridType = builder.GridSizeEnum,
            };
            if (builder.CubeBlocks.Count > 0)
            {
                details.AABB_min = new Vector3(builder.CubeBlocks.Min(b => b.Min.X), builder.CubeBlocks.Min(b => b.Min.Y), builder.CubeBlocks.Min(b => b.Min.Z)) * size - Vector3.One * (size / 2);
                details.AABB_max = new Vector3(builder.CubeBlocks.Max(b => b.Min.X), builder.CubeBlocks.Max(b => b.Min.Y), builder.CubeBlocks.Max(b => b.Min.Z)) * size + Vector3.One * (size / 2);
            }
            foreach (MyObjectBuilder_CubeBlock block in builder.CubeBlocks)
            {
                string key = block.TypeId + "/" + block.SubtypeName;
                details.BlockLimits[key] = (short)(details.BlockLimits.TryGetValue(key, out short count) ? count + 1 : 1);
            }
            return details;
        }

        /// <summary>
        /// Spawns a stored grid at the position with the rotation, owned by the identity, and reports how it went to the callback.
        /// A missing file fails at once (the returned result is finished); a grid whose id is in the world already conflicts, and one
        /// past the identity's PCU left or the world's block limits is refused (it stays stored).
        /// </summary>
        public MyGridLoadResult LoadGrid(Guid id, Quaternion rotation, Vector3D casterPosition, Vector3D position, float maxRange, long identityId, Action<MyGridLoadResult> callback)
        {
            var result = new MyGridLoadResult { IsFinished = true, Status = MyGridLoadStatus.InternalFailure };
            if (!File.Exists(FileOf(id)) || !MyObjectBuilderSerializer.DeserializeXML(FileOf(id), out MyObjectBuilder_CubeGrid builder))
                return result;
            MyObjectBuilder_SavedGridDetails details = GetDetails(builder);
            if (MyEntities.EntityExists(builder.EntityId))
            {
                result.Status = MyGridLoadStatus.GridsConflict;
            }
            else if ((MySession.Static.TotalPCU > 0 && MyBlockLimits.GetMaxPCU(MySession.Static.Players.TryGetIdentity(identityId)) < details.PcuCount)
                || MySession.Static.IsWithinWorldLimits(details.BlockLimits.Dictionary, new Dictionary<string, int>(), identityId, details.PcuCount, details.BlockCount) != MySession.LimitResult.Passed)
            {
                result.Status = MyGridLoadStatus.LimitsExceeded;
            }
            else
            {
                MatrixD matrix = MatrixD.CreateFromQuaternion(rotation);
                matrix.Translation = position;
                builder.PositionAndOrientation = new MyPositionAndOrientation(matrix);
                foreach (MyObjectBuilder_CubeBlock block in builder.CubeBlocks)
                    block.Owner = identityId;
                MyEntities.CreateFromObjectBuilderAndAdd(builder, true);
                Delete(id);
                result.Status = MyGridLoadStatus.Success;
            }
            callback?.Invoke(result);
            return result;
        }

        public void Delete(Guid id) => File.Delete(FileOf(id));
    }
}
