// Engine stand-in: what a bot aims at: a position or an entity; going and aiming there do nothing here.
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.AI
{
    public partial class MyAiTargetBase
    {
        private Vector3D? m_position;

        private MyEntity m_entity;

        public bool HasTarget() => m_position.HasValue || m_entity != null;

        public void SetTargetPosition(Vector3D position)
        {
            m_entity = null;
            m_position = position;
        }

        public void SetTargetFromMemory(MyBBMemoryTarget target)
        {
            m_position = target.Position;
            m_entity = target.EntityId.HasValue ? MyEntities.GetEntityById(target.EntityId.Value) : null;
        }

        public void UnsetTarget()
        {
            m_position = null;
            m_entity = null;
        }

        public Vector3D GetTargetPosition(Vector3D startPosition) => m_entity?.PositionComp.GetPosition() ?? m_position ?? startPosition;

        public bool PositionIsNearTarget(Vector3D position, float radius) => HasTarget() && Vector3D.Distance(position, GetTargetPosition(position)) <= radius;

        public bool IsEntityReachable(MyEntity entity) => entity != null && !entity.MarkedForClose;

        public void GotoTarget() { }

        public void GotoFailed() { }

        public void AimAtTarget() { }
    }
}
