// Engine stand-in: a block's target locking: offline a requested target is locked at once (see MyTargetLockingBlockComponent).
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;

namespace Sandbox.Game.EntityComponents
{
    [MyComponentType(typeof(MyTargetLockingBlockComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_TargetLockingBlockComponent), true)]
    public partial class MyTargetLockingBlockComponent
    {
        public MyEntity TargetEntity { get; private set; }

        public int LockingTimeRemainingMilliseconds => 0;

        public void OnTargetRequest(MyEntity target) => TargetEntity = target;

        public void Update() { }
    }
}
