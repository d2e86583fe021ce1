// Engine stand-in: the input a sink gets (offline: the power it requires; no other resource reaches it), and the event raised when Update finds it changed.
using System;
using System.Collections.Generic;
using VRage.Game;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyResourceSinkComponent
    {
        private readonly Dictionary<MyDefinitionId, float> m_currentInputs = new Dictionary<MyDefinitionId, float>();

        public event Action<MyDefinitionId, float, MyResourceSinkComponent> CurrentInputChanged;

        public float CurrentInputByType(MyDefinitionId resourceTypeId) => m_currentInputs.TryGetValue(resourceTypeId, out float input) ? input : 0f;

        private void UpdateInputs()
        {
            foreach (MyResourceSinkInfo sink in m_sinks)
            {
                float old = CurrentInputByType(sink.ResourceTypeId);
                float input = sink.ResourceTypeId == MyResourceDistributorComponent.ElectricityId ? sink.RequiredInputFunc?.Invoke() ?? 0f : 0f;
                m_currentInputs[sink.ResourceTypeId] = input;
                if (input != old)
                    CurrentInputChanged?.Invoke(sink.ResourceTypeId, old, this);
            }
        }
    }
}
