// Engine stand-in: how a bot's behaviour tree names its actions, their parts (init, body, post) and results.
using System;

namespace VRage.Game.AI
{
    public enum MyBehaviorTreeActionType
    {
        INIT,
        BODY,
        POST
    }

    public enum MyBehaviorTreeState : sbyte
    {
        ERROR = -1,
        NOT_TICKED,
        SUCCESS,
        FAILURE,
        RUNNING
    }

    public enum MyAiTargetEnum
    {
        NO_TARGET,
        ENTITY
    }

    /// <summary>Marks a method of a bot's actions class as the tree action of this name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class MyBehaviorTreeActionAttribute : Attribute
    {
        public readonly string ActionName;
        public readonly MyBehaviorTreeActionType ActionType;
        public bool ReturnsRunning = true;

        public MyBehaviorTreeActionAttribute(string actionName, MyBehaviorTreeActionType type = MyBehaviorTreeActionType.BODY)
        {
            ActionName = actionName;
            ActionType = type;
        }
    }

    /// <summary>Marks a parameter the tree fills from the action's node.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class BTParamAttribute : Attribute
    {
    }
}
