// Engine stand-in: the attributes that mark network events and how they are sent and checked (nothing is sent offline).
using System;

namespace VRage.Network
{
    [Flags]
    public enum ValidationType
    {
        None = 0,
        Access = 1,
        Controlled = 2,
        Ownership = 4,
        BigOwner = 8,
        Admin = 32,
        Identity = 64,
        Sender = 128,
        Authorship = 256,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class EventAttribute : Attribute
    {
        public EventAttribute(string callerName = null, int line = 0) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ReliableAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ServerAttribute : Attribute
    {
        public ServerAttribute(ValidationType validation = ValidationType.None) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ServerInvokedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class BroadcastAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class BroadcastExceptAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class BroadcastTerminalInfoAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class StaticEventOwnerAttribute : Attribute { }
}
