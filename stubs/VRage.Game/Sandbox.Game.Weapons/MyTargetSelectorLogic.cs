// Engine stand-in: picks one of a target's parts: the one of highest priority, then the closest.
using System.Collections.Generic;
using System.Linq;
using VRage.Game.Entity;

namespace Sandbox.Game.Weapons
{
    public partial class MyTargetSelectorLogic
    {
        public virtual MyEntity PickOneOfTargets(List<MyEntityWithDistSq> targets) =>
            targets.OrderByDescending(t => t.Priority).ThenBy(t => t.Distance).Select(t => t.Entity).FirstOrDefault();

        public virtual int GetPriority(MyEntity entity) => 0;
    }
}
