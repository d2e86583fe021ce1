// Engine stand-in: the data that sets up a random movement animator.
using VRage.ModAPI;
using VRageMath;

namespace VRageRender.Messages
{
    public partial class MyRandomMovementAnimatorInitData
    {
        public Vector3 Min;
        public Vector3 Max;
        public MyBlockOrientation Orientation;
        public IMyEntity RelatedEntity;
        public float Speed;
        public float TurningSpeed;
        public float SlowdownAmount;
        public float SlowdownFactor;
        public float MaxTimeOnOneVector;
        public float MinDistanceToNewPointAsMaxDistanceMultiplier;
        public float MaxElevationRad;
        public uint ParentBlockActorId;

        /// <summary>Resets every field of the data to its default.</summary>
        public static void Clear(ref MyRandomMovementAnimatorInitData data)
        {
            data.Min = data.Max = default;
            data.Orientation = default;
            data.RelatedEntity = null;
            data.Speed = data.TurningSpeed = data.SlowdownAmount = data.SlowdownFactor = data.MaxTimeOnOneVector = 0f;
            data.MinDistanceToNewPointAsMaxDistanceMultiplier = data.MaxElevationRad = 0f;
            data.ParentBlockActorId = 0;
        }
    }
}
