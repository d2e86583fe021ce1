// Engine stand-in: where a player is (its character), and comparing player ids (see MyPlayer).
using VRageMath;

namespace Sandbox.Game.World
{
    public partial class MyPlayer
    {
        public Vector3D GetPosition() => Character?.PositionComp.GetPosition() ?? Vector3D.Zero;

        public partial struct PlayerId
        {
            public static bool operator ==(PlayerId a, PlayerId b) => a.SteamId == b.SteamId && a.SerialId == b.SerialId;
            public static bool operator !=(PlayerId a, PlayerId b) => !(a == b);
            public override bool Equals(object obj) => obj is PlayerId other && this == other;
            public override int GetHashCode() => SteamId.GetHashCode() ^ SerialId;
        }
    }
}
