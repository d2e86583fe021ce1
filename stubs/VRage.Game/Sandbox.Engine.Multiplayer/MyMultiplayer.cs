// Engine stand-in: raises network events; offline, each one calls the named method at once with its arguments, as sent by this machine.
using System;
using VRage.Network;
using VRageMath;

namespace Sandbox.Engine.Multiplayer
{
    public static partial class MyMultiplayer
    {
        /// <summary>The multiplayer session: none offline.</summary>
        public static MyMultiplayerBase Static => null;

        private static void Invoke(Action call)
        {
            MyEventContext previous = MyEventContext.Current;
            MyEventContext.Current = new MyEventContext { Sender = new EndpointId(Sandbox.Game.Multiplayer.Sync.MyId), IsLocallyInvoked = true };
            try
            {
                call();
            }
            finally
            {
                MyEventContext.Current = previous;
            }
        }

        public static void RaiseEvent<T1>(this T1 arg1, Func<T1, Action> action, EndpointId targetEndpoint = default) where T1 : IMyEventOwner
            => Invoke(() => action(arg1)());

        public static void RaiseEvent<T1, T2>(this T1 arg1, Func<T1, Action<T2>> action, T2 arg2, EndpointId targetEndpoint = default) where T1 : IMyEventOwner
            => Invoke(() => action(arg1)(arg2));

        public static void RaiseEvent<T1, T2, T3>(this T1 arg1, Func<T1, Action<T2, T3>> action, T2 arg2, T3 arg3, EndpointId targetEndpoint = default) where T1 : IMyEventOwner
            => Invoke(() => action(arg1)(arg2, arg3));

        public static void RaiseEvent<T1, T2, T3, T4>(this T1 arg1, Func<T1, Action<T2, T3, T4>> action, T2 arg2, T3 arg3, T4 arg4, EndpointId targetEndpoint = default) where T1 : IMyEventOwner
            => Invoke(() => action(arg1)(arg2, arg3, arg4));

        public static void RaiseEvent<T1, T2, T3, T4, T5>(this T1 arg1, Func<T1, Action<T2, T3, T4, T5>> action, T2 arg2, T3 arg3, T4 arg4, T5 arg5, EndpointId targetEndpoint = default) where T1 : IMyEventOwner
            => Invoke(() => action(arg1)(arg2, arg3, arg4, arg5));

        public static void RaiseEvent<T1, T2, T3, T4, T5, T6>(this T1 arg1, Func<T1, Action<T2, T3, T4, T5, T6>> action, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, EndpointId targetEndpoint = default) where T1 : IMyEventOwner
            => Invoke(() => action(arg1)(arg2, arg3, arg4, arg5, arg6));

        public static void RaiseStaticEvent(Func<IMyEventOwner, Action> action, EndpointId targetEndpoint = default, Vector3D? position = null)
            => Invoke(() => action(null)());

        public static void RaiseStaticEvent<T2>(Func<IMyEventOwner, Action<T2>> action, T2 arg2, EndpointId targetEndpoint = default, Vector3D? position = null)
            => Invoke(() => action(null)(arg2));

        public static void RaiseStaticEvent<T2, T3>(Func<IMyEventOwner, Action<T2, T3>> action, T2 arg2, T3 arg3, EndpointId targetEndpoint = default, Vector3D? position = null)
            => Invoke(() => action(null)(arg2, arg3));

        public static void RaiseStaticEvent<T2, T3, T4>(Func<IMyEventOwner, Action<T2, T3, T4>> action, T2 arg2, T3 arg3, T4 arg4, EndpointId targetEndpoint = default, Vector3D? position = null)
            => Invoke(() => action(null)(arg2, arg3, arg4));

        public static void RaiseStaticEvent<T2, T3, T4, T5>(Func<IMyEventOwner, Action<T2, T3, T4, T5>> action, T2 arg2, T3 arg3, T4 arg4, T5 arg5, EndpointId targetEndpoint = default, Vector3D? position = null)
            => Invoke(() => action(null)(arg2, arg3, arg4, arg5));
    }
}
