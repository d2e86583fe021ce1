/*
 * Holds what an air vent knows about its room: whether the room is airtight, its oxygen level and
 * the oxygen of the surrounding environment. Equality requires the airtight flag to match exactly,
 * while both oxygen floats are compared through MathHelper.IsEqual instead of ==.
 */
using System;
using VRageMath;

namespace SpaceEngineers.Game.Entities.Blocks
{
    [Serializable]
    public struct MyAirVentBlockRoomInfo : IEquatable<MyAirVentBlockRoomInfo>
    {
        public bool IsRoomAirtight;
        public float OxygenLevel;
        public float RoomEnvironmentOxygen;

        public MyAirVentBlockRoomInfo(bool isRoomAirtight, float oxygenLevel, float roomEnvironmentOxygen)
        {
            IsRoomAirtight = isRoomAirtight;
            OxygenLevel = oxygenLevel;
            RoomEnvironmentOxygen = roomEnvironmentOxygen;
        }

        /// <summary>
        /// Only this typed overload is defined here, so nearly equal oxygen readings count as equal
        /// only when compared through it.
        /// </summary>
        public bool Equals(MyAirVentBlockRoomInfo other)
        {
            return IsRoomAirtight == other.IsRoomAirtight
                   && MathHelper.IsEqual(OxygenLevel, other.OxygenLevel)
                   && MathHelper.IsEqual(RoomEnvironmentOxygen, other.RoomEnvironmentOxygen);
        }
    }
}
