// Engine stand-in: whether a target can be seen from a point. Offline there are no physics shapes between entities, so every line of sight is free.
using System;
using System.Collections.Generic;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Weapons
{
    public partial class MyVisibilityHelper
    {
        public bool IsSimplyVisible(Vector3D from, Vector3D to, List<MyEntity> entities, HashSet<long> ignoredFrom, HashSet<long> ignoredTo) => true;

        public void IsPhysicallyVisible(Vector3D from, Vector3D to, MyEntity fromEntity, MyEntity target, MyLargeTurretTargetingSystem.MyTargetingOption option, int maxRaycasts,
            HashSet<long> ignored, Action<MyEntity, bool> callback) => callback(target, true);
    }
}
