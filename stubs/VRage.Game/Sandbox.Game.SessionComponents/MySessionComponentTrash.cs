// Engine stand-in: the trash cleaner of the session; offline it removes no identities, so OnIdentityCleanUp is never raised.
using System;
using VRage.Game.Components;

namespace Sandbox.Game.SessionComponents
{
    public partial class MySessionComponentTrash : MySessionComponentBase
    {
        public event Action<long> OnIdentityCleanUp;
    }
}
