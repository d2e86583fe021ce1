// Engine stand-in: where an entity is (its world matrix, its matrix relative to its parent, its bounds).
using System;
using VRageMath;

namespace VRage.Game.Components
{
    public class MyPositionComponentBase : MyEntityComponentBase
    {
        private MatrixD m_worldMatrix = MatrixD.Identity;

        public event Action<MyPositionComponentBase> OnPositionChanged;

        public MatrixD WorldMatrix
        {
            get => m_worldMatrix;
            set
            {
                m_worldMatrix = value;
                OnPositionChanged?.Invoke(this);
            }
        }

        public Vector3D GetPosition() => m_worldMatrix.Translation;

        public void SetPosition(Vector3D position)
        {
            MatrixD matrix = m_worldMatrix;
            matrix.Translation = position;
            WorldMatrix = matrix;
        }

        public void SetWorldMatrix(MatrixD worldMatrix, object source = null, bool forceUpdate = false) => WorldMatrix = worldMatrix;

        public MatrixD LocalMatrix { get; set; } = MatrixD.Identity;

        public float? Scale { get; set; }

        public void SetLocalMatrix(ref Matrix localMatrix) => LocalMatrix = (MatrixD)localMatrix;

        public void SetWorldMatrix(ref MatrixD worldMatrix, object source = null, bool forceUpdate = false) => WorldMatrix = worldMatrix;

        private BoundingBoxD? m_worldAABB;

        /// <summary>The entity's box in the world: its local box as its world matrix places it (unless a world or a test sets it).</summary>
        public BoundingBoxD WorldAABB { get => m_worldAABB ?? new MyOrientedBoundingBoxD(LocalAABB, WorldMatrix).GetAABB(); set => m_worldAABB = value; }

        public MatrixD WorldMatrixInvScaled => MatrixD.Invert(WorldMatrix);

        public MatrixD WorldMatrixNormalizedInv => MatrixD.Invert(WorldMatrix);

        public BoundingSphereD WorldVolume => new BoundingSphereD(GetPosition(), 0);

        /// <summary>The entity's box in its own space (a grid's spans its blocks' cells).</summary>
        public BoundingBox LocalAABB { get; set; }

        public MatrixD GetOrientation() => WorldMatrix.GetOrientation();

        public Matrix LocalMatrixRef => (Matrix)LocalMatrix;

        public ref readonly MatrixD WorldMatrixRef => ref m_worldMatrix;
    }
}
