// Engine stand-in: items and bags spawned floating in space; offline there is no space to float in: items are not spawned and a bag's spawn runs at once.
using System;
using VRage.Game.Entity;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public static partial class MyFloatingObjects
    {
        public static void EnqueueInventoryItemSpawn(MyPhysicalInventoryItem inventoryItem, BoundingBoxD boundingBox, Vector3D inheritedVelocity) { }

        public static void EnqueueCargoContainerBagSpawn(Action spawn) => spawn();
    }
}
