// Engine stand-in: a character's stats; it takes hazard exposure (a stat raised, or damage to health).
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.ModAPI;
using VRage.Game.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ObjectBuilders.Components;
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Components
{
    [MyComponentBuilder(typeof(MyObjectBuilder_CharacterStatComponent))]
    [MyComponentType(typeof(MyCharacterStatComponent))]
    public partial class MyCharacterStatComponent : MyEntityStatComponent, IMyHazardReceiver
    {
        public static readonly MyStringHash HealthId = MyStringHash.GetOrCompute("Health");
        public static readonly MyStringHash FOOD_ID = MyStringHash.GetOrCompute("Food");
        public static readonly MyStringHash RADIATION_ID = MyStringHash.GetOrCompute("Radiation");
        public static readonly MyStringHash RADIATION_IMMUNITY_ID = MyStringHash.GetOrCompute("RadiationImmunity");

        private float m_accumulatedDelta;

        private string m_subtypeName;

        public MyEntityStat Health => TryGetStat(HealthId, out MyEntityStat stat) ? stat : null;

        /// <summary>What the hazards added to the stats since the last Update100.</summary>
        public float GetAccumulatedDelta() => m_accumulatedDelta;

        public bool CanBeAffected() => true;

        public Vector3D GetPosition() => Entity?.PositionComp.GetPosition() ?? Vector3D.Zero;

        public IMyEntity GetEntity() => Entity;

        public void Apply(float amount, MyStringHash statId, MyStringHash damageType)
        {
            if (statId == HealthId)
            {
                (Entity as MyCharacter)?.DoDamage(amount, damageType, true);
            }
            else if (TryGetStat(statId, out MyEntityStat stat))
            {
                stat.Increase(amount);
                m_accumulatedDelta += amount;
            }
        }

        public override void UpdateAfterSimulation100()
        {
            base.UpdateAfterSimulation100();
            m_accumulatedDelta = 0f;
        }

        public void SendStatChangeNotification(string text, string font, int duration) { }

        public void SetDamageSoundOverride(string soundName) { }

        public override void Init(VRage.Game.MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            if (Health != null)
                Health.Changed = health => (Entity as MyCharacter)?.OnHealthChanged(health);
        }

        public override bool IsSerialized() => true;

        public override void Deserialize(MyObjectBuilder_ComponentBase builder) => m_subtypeName = builder.SubtypeName;

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false) => new MyObjectBuilder_CharacterStatComponent { SubtypeName = m_subtypeName };

        // A character's health as a share of its maximum.
        public float HealthRatio => Health != null ? Health.Value / Health.MaxValue : 0f;

        // A character's optional stats (null when its stats have none of the kind).
        public MyEntityStat Food => TryGetStat(FOOD_ID, out MyEntityStat stat) ? stat : null;

        public MyEntityStat Radiation => TryGetStat(RADIATION_ID, out MyEntityStat stat) ? stat : null;

        public MyEntityStat RadiationImmunity => TryGetStat(RADIATION_IMMUNITY_ID, out MyEntityStat stat) ? stat : null;
    }
}
