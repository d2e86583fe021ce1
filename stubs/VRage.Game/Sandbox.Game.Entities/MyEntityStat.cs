// Engine stand-in: a stat of an entity (health, radiation, food...): a value kept between its minimum and maximum.
using Sandbox.Definitions;

namespace Sandbox.Game.Entities
{
    public partial class MyEntityStat
    {
        private float m_value;

        public MyEntityStat(MyEntityStatDefinition definition)
        {
            StatDefinition = definition;
            MinValue = definition.MinValue;
            MaxValue = definition.MaxValue;
            m_value = definition.DefaultValue;
        }

        public MyEntityStatDefinition StatDefinition { get; }

        public float MinValue { get; }

        public float MaxValue { get; private set; }

        public void SetMaxValue(float value) => MaxValue = value;

        public float Value
        {
            get => m_value;
            set
            {
                m_value = System.Math.Clamp(value, MinValue, MaxValue);
                Changed?.Invoke(this);
            }
        }

        /// <summary>Told of each change of the value, whoever makes it (a character's health tells its character).</summary>
        internal System.Action<MyEntityStat> Changed;

        public float CurrentRatio => (Value - MinValue) / (MaxValue - MinValue);

        public void Increase(float amount, object statChangeData = null) => Value += amount;

        public void Decrease(float amount, object statChangeData = null) => Value -= amount;

        // The value a stat starts at (its definition's).
        public float DefaultValue => StatDefinition.DefaultValue;
    }
}
