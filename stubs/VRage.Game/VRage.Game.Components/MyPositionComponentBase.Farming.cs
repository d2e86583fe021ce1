// Engine stand-in: the entity's matrix relative to its parent, and its world matrix, by reference.
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase
    {
        public Matrix LocalMatrixRef => (Matrix)m_worldMatrix;

        public ref readonly MatrixD WorldMatrixRef => ref m_worldMatrix;
    }
}
