// Engine stand-in: an inventory's volume (set by a world or a test, each change raised) and its fill.
using System;
using VRage;
using VRage.Game.ModAPI;
using VRage.ModAPI;

namespace Sandbox.Game
{
    public partial class MyInventory : IMyInventory
    {
        private float m_currentVolume;

        public MyFixedPoint MaxVolume { get; set; } = 1;

        public float CurrentVolume
        {
            get => m_currentVolume;
            set
            {
                float old = m_currentVolume;
                m_currentVolume = value;
                OnVolumeChanged?.Invoke(this, old, value);
            }
        }

        public float VolumeFillFactor => (float)MaxVolume > 0f ? CurrentVolume / (float)MaxVolume : 0f;

        public event Action<IMyInventory, float, float> OnVolumeChanged;

        IMyEntity IMyInventory.Owner => Owner;
    }
}
