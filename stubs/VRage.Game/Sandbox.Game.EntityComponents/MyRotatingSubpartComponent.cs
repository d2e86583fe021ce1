// Engine stand-in: a subpart of a block that rotates (its builder's subtype names it, and it saves it); it keeps the variable speed it is given.
using VRage.Game.Components;

namespace Sandbox.Game.EntityComponents
{
    [MyComponentBuilder(typeof(VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_RotatingSubpartComponent))]
    public partial class MyRotatingSubpartComponent : MyEntityComponentBase
    {
        public override void Deserialize(VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentBase builder) => SubtypeId = builder.SubtypeName;

        public override bool IsSerialized() => true;

        public override VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_ComponentBase Serialize(bool copy = false) =>
            new VRage.Game.ObjectBuilders.ComponentSystem.MyObjectBuilder_RotatingSubpartComponent { SubtypeName = SubtypeId };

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
