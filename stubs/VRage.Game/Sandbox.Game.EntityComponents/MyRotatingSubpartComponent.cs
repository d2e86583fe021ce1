// Engine stand-in: a subpart of a block that rotates; it keeps the variable speed it is given.
using VRage.Game.Components;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyRotatingSubpartComponent : MyEntityComponentBase
    {
        public string SubtypeId { get; set; }

        public float SpeedRatio { get; private set; }

        public float BoostSpeed { get; private set; }

        public void SetVariableSpeed(float ratio, float boostSpeed)
        {
            SpeedRatio = ratio;
            BoostSpeed = boostSpeed;
        }
    }
}
