// Engine stand-in: a synced value; setting Value runs the validator (the server rejects what it fails) and raises ValueChanged on a change (of a collection: of its items).
using System;
using System.Collections.Generic;

namespace VRage.Sync
{
    public partial class Sync<T, TSyncDirection> : SyncBase
    {
        private T m_value;

        public Func<T, bool> Validate;

        public T Value
        {
            get => m_value;
            set
            {
                if (Validate == null || Validate(value))
                    SetLocalValue(value);
            }
        }

        /// <summary>Sets the value; a value equal to the current one (a collection with the same items too) changes nothing.</summary>
        public void SetLocalValue(T value)
        {
            if (EqualityComparer<T>.Default.Equals(m_value, value)
                || (m_value is System.Collections.IEnumerable old && value is System.Collections.IEnumerable now && System.Linq.Enumerable.SequenceEqual(System.Linq.Enumerable.Cast<object>(old), System.Linq.Enumerable.Cast<object>(now))))
                return;
            m_value = value;
            RaiseValueChanged();
        }

        public void ValidateRange(T min, T max) =>
            Validate = value => Comparer<T>.Default.Compare(value, min) >= 0 && Comparer<T>.Default.Compare(value, max) <= 0;

        public static implicit operator T(Sync<T, TSyncDirection> sync) => sync.Value;

        public override string ToString() => m_value?.ToString();
    }
}
