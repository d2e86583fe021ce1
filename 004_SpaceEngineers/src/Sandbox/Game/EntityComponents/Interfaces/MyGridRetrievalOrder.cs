using System;

namespace Sandbox.Game.EntityComponents.Interfaces
{
    /// <summary>
    /// A queued retrieval of a stored grid: its countdown and who asked for it from which block.
    /// </summary>
    public class MyGridRetrievalOrder
    {
        public Guid Id;

        public string DisplayName;

        public long CountdownMs;

        public long CreditsPaid;

        public ulong CallerEndpointId;

        public long CallerEntityId;

        public bool InProgress;
    }
}
