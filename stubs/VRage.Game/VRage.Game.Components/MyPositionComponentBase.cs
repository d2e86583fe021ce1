// Engine stand-in: where an entity is (its world matrix).
using System;
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase : MyEntityComponentBase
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
    }
}
