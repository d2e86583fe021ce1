// Engine stand-in: the values a bot's blackboard holds (a string, a flag, a target).
using VRage.Game.AI;
using VRageMath;

namespace VRage.Game
{
    public partial class MyBBMemoryValue
    {
    }

    public partial class MyBBMemoryString : MyBBMemoryValue
    {
        public string StringValue;
    }

    public partial class MyBBMemoryBool : MyBBMemoryValue
    {
        public bool BoolValue;
    }

    public partial class MyBBMemoryTarget : MyBBMemoryValue
    {
        public MyAiTargetEnum TargetType;
        public long? EntityId;
        public Vector3D? Position;

        public static void SetTargetEntity(ref MyBBMemoryTarget target, MyAiTargetEnum targetType, long entityId, Vector3D? position = null)
        {
            target = target ?? new MyBBMemoryTarget();
            target.TargetType = targetType;
            target.EntityId = entityId;
            target.Position = position;
        }
    }
}
