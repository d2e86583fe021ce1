// Engine stand-in: where turrets aim: at a character's position, and at the point where a projectile (constant speed, or speeding up)
// meets a target that flies on at a constant velocity.
using System;
using Sandbox.Definitions;
using Sandbox.Game.Entities.Character;
using VRageMath;

namespace Sandbox.Game.Weapons
{
    public partial class MyLargeTurretTargetingSystem
    {
        public enum MyTargetingOption
        {
            HitOrSim, Hit,
        }

        public static Vector3D GetCharacterAimPosition(MyCharacter character) => character.PositionComp.GetPosition();

        public static class MyPositionPrediction
        {
            public static bool GetTargetingCoordinatesForNonAcceleratingProjectiles(Vector3D shooterPosition, Vector3D shooterVelocity, Vector3D targetPosition, Vector3D targetVelocity,
                float projectileSpeed, float maxTrajectory, bool checkTrajectory, out double time, out Vector3D interceptPosition)
            {
                Vector3D offset = targetPosition - shooterPosition, velocity = targetVelocity - shooterVelocity;
                double a = velocity.LengthSquared() - (double)projectileSpeed * projectileSpeed, b = 2 * Vector3D.Dot(offset, velocity), c = offset.LengthSquared();
                time = Math.Abs(a) < 1e-9 ? (b < 0 ? -c / b : -1) : SmallestPositiveRoot(a, b, c);
                bool hit = time >= 0 && (!checkTrajectory || time * projectileSpeed <= maxTrajectory);
                interceptPosition = hit ? targetPosition + targetVelocity * time : targetPosition;
                return hit;
            }

            public static Vector3D GetTargetingCoordinates(Vector3D shooterPosition, Vector3D shooterVelocity, MyAmmoDefinition ammo, Vector3D targetPosition, Vector3D targetVelocity,
                out bool deflectRisk, out Vector3D priorityPosition)
            {
                deflectRisk = false;
                GetTargetingCoordinatesForNonAcceleratingProjectiles(shooterPosition, shooterVelocity, targetPosition, targetVelocity, ammo?.DesiredSpeed ?? float.MaxValue,
                    ammo?.MaxTrajectory ?? float.MaxValue, false, out _, out priorityPosition);
                return priorityPosition;
            }

            /// <summary>The time a shooter closing at the relative velocity takes to cover the distance.</summary>
            public static double GetTimeToIntercept(Vector3D distance, Vector3D relativeVelocity, double speed)
            {
                double closing = -Vector3D.Dot(relativeVelocity, Vector3D.Normalize(distance));
                return closing > 0 ? distance.Length() / closing : double.PositiveInfinity;
            }

            public struct InterceptResult
            {
                public Vector3D PredictedInterceptPosition;
                public double BestDeviationLenght;
            }

            /// <summary>
            /// The point where a shooter that starts at the initial speed and speeds up to its maximum meets a target flying on at a
            /// constant velocity: the times are searched step by step until the distance the shooter covers matches the target's
            /// distance within the allowed deviation.
            /// </summary>
            public static Vector3D GetTargetingCoordinatesForAcceleratingProjectiles(Vector3D shooterPosition, Vector3D shooterVelocity, Vector3D targetPosition,
                Vector3D targetVelocity, float initialSpeed, float acceleration, float maxSpeed, float maxDistance, out InterceptResult result, double allowedDeviation,
                int maxSimulations, bool checkDistance)
            {
                double Covered(double t)
                {
                    double rampTime = acceleration > 0 ? Math.Max(0, (maxSpeed - initialSpeed) / acceleration) : 0;
                    double ramp = Math.Min(t, rampTime);
                    return initialSpeed * ramp + acceleration * ramp * ramp / 2 + Math.Max(0, t - rampTime) * Math.Max(initialSpeed, maxSpeed);
                }
                double low = 0, high = maxSpeed > 0 ? Math.Max(1, maxDistance / maxSpeed) : 1;
                result = new InterceptResult { PredictedInterceptPosition = targetPosition, BestDeviationLenght = double.MaxValue };
                for (int i = 0; i < Math.Max(1, maxSimulations); i++)
                {
                    double t = (low + high) / 2;
                    Vector3D predicted = targetPosition + (targetVelocity - shooterVelocity) * t;
                    double gap = (predicted - shooterPosition).Length() - Covered(t);
                    result = new InterceptResult { PredictedInterceptPosition = predicted, BestDeviationLenght = Math.Abs(gap) };
                    if (Math.Abs(gap) <= allowedDeviation)
                        break;
                    if (gap > 0)
                        low = t;
                    else
                        high = t;
                }
                return result.PredictedInterceptPosition;
            }

            private static double SmallestPositiveRoot(double a, double b, double c)
            {
                double d = b * b - 4 * a * c;
                if (d < 0)
                    return -1;
                double t1 = (-b - Math.Sqrt(d)) / (2 * a), t2 = (-b + Math.Sqrt(d)) / (2 * a);
                return Math.Min(t1, t2) >= 0 ? Math.Min(t1, t2) : Math.Max(t1, t2);
            }
        }
    }
}
