// Engine stand-in: the session components a component needs loaded before it.
using System;

namespace VRage.Game.Components
{
    public abstract partial class MySessionComponentBase
    {
        public virtual Type[] Dependencies => Type.EmptyTypes;
    }
}
