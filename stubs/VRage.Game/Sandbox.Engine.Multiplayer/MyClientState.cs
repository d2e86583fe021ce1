// Engine stand-in: the state a client sends the server each frame; the game writes and reads its own part of it.
using VRage.Game.Entity;
using VRage.Library.Collections;

namespace Sandbox.Engine.Multiplayer
{
    public abstract partial class MyClientState
    {
        public MyContextKind Context { get; protected set; }

        public MyEntity ContextEntity { get; protected set; }

        public void Write(BitStream stream, MyEntity controlledEntity) => WriteInternal(stream, controlledEntity);

        public void Read(BitStream stream, MyEntity controlledEntity) => ReadInternal(stream, controlledEntity);

        protected abstract void WriteInternal(BitStream stream, MyEntity controlledEntity);

        protected abstract void ReadInternal(BitStream stream, MyEntity controlledEntity);
    }
}
