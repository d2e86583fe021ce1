/*
 * Adds terminal context to the client state: which terminal page the player has open and which
 * entity it targets. WriteInternal and ReadInternal must read and write the same fields in the
 * same order. First comes a 2-bit context kind, then a 64-bit entity id, but only when the kind is
 * not None.
 */
using System.Runtime.CompilerServices;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Gui;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Library.Collections;

namespace SpaceEngineers.Game.Multiplayer
{
    internal class MySpaceClientState : MyClientState
    {
        /// <summary>
        /// Only these three terminal pages carry a context. Any other page maps to None, and then
        /// no entity id is written.
        /// </summary>
        private static MyContextKind GetContextByPage(MyTerminalPageEnum page)
        {
            switch (page)
            {
                case MyTerminalPageEnum.ControlPanel:
                    return MyContextKind.Terminal;

                case MyTerminalPageEnum.Inventory:
                    return MyContextKind.Inventory;

                case MyTerminalPageEnum.Production:
                    return MyContextKind.Production;

                default:
                    return MyContextKind.None;
            }
        }

        protected override void WriteInternal(BitStream stream, MyEntity controlledEntity)
        {
            MyContextKind kind = GetContextByPage(MyGuiScreenTerminal.GetCurrentScreen());
            // Two bits hold values 0 to 3, so the kind sent here must fit that range for
            // ReadInternal to recover it.
            stream.WriteInt32((int)kind, 2);
            if (kind != MyContextKind.None)
            {
                // With no interacted entity, id 0 is sent, so the reader still finds the 64 bits
                // it expects.
                long value = MyGuiScreenTerminal.InteractedEntity != null ? MyGuiScreenTerminal.InteractedEntity.EntityId : 0L;
                stream.WriteInt64(value, 0x40);
            }
        }

        protected override void ReadInternal(BitStream stream, MyEntity controlledEntity)
        {
            base.Context = (MyContextKind)stream.ReadInt32(2);
            if (base.Context != MyContextKind.None)
            {
                long entityId = stream.ReadInt64(0x40);
                base.ContextEntity = MyEntities.GetEntityByIdOrDefault(entityId, null, true);
                // An entity whose top-most parent is marked for close is treated as no context.
                if ((base.ContextEntity != null) && base.ContextEntity.GetTopMostParent(null).MarkedForClose)
                {
                    base.ContextEntity = null;
                }
            }
            else
            {
                base.ContextEntity = null;
            }
        }
    }
}
