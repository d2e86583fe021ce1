// Engine stand-in: a block's target locking: offline a requested target is locked at once, and each update measures the distance to it.
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRageMath;

namespace Sandbox.Game.EntityComponents
{
    [MyComponentType(typeof(MyTargetLockingBlockComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_TargetLockingBlockComponent), true)]
    public partial class MyTargetLockingBlockComponent
    {
        public MyEntity TargetEntity { get; private set; }

        public int LockingTimeRemainingMilliseconds => 0;

        public void OnTargetRequest(MyEntity target) => TargetEntity = target;

        /// <summary>The distance to the locked target follows where the block and the target are (none without a target).</summary>
        public void Update()
        {
            float distance = TargetEntity == null || Entity == null ? float.NaN : (float)Vector3D.Distance(Entity.PositionComp.GetPosition(), TargetEntity.PositionComp.GetPosition());
            if (!distance.Equals(DistanceToLockedTarget))
                DistanceToLockedTarget = distance;
        }
    }
}
