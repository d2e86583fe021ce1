// Engine stand-in: the AI component of an AI block: whether its behaviour is activated, and its kind.
using System;
using Sandbox.Game.Entities;
using VRage.Game.ModAPI;
using VRage.Game.Entity;

namespace Sandbox.ModAPI
{
    public partial interface IMyAiBlockComponent
    {
        bool IsActivated { get; }
        MyAiBlockType AiBlockType { get; }
        MyEntity Entity { get; }
        Func<string> HudErrorStringGetter { get; set; }
        event Action OnActivatedChanged;
    }
}
