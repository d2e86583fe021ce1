// Engine stand-in: the block's resource sink and source (components of it), components that decide whether it works, and its sound emitter.
using System;
using System.Linq;
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyFunctionalBlock
    {
        public MyFunctionalBlock()
        {
            ResourceSink = new MyResourceSinkComponent();
            Components.Add(ResourceSink);
            Components.Add(new MyResourceSourceComponent());
        }

        public MyEntity3DSoundEmitter m_soundEmitter = new MyEntity3DSoundEmitter();

        /// <summary>The block works only while each handler says so.</summary>
        public event Func<bool> GetIsWorking;

        private bool ComponentsAllowWorking() => GetIsWorking?.GetInvocationList().All(handler => ((Func<bool>)handler)()) ?? true;
    }
}
