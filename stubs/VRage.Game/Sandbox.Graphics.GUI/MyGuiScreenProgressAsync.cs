// Engine stand-in: a progress screen that waits for an asynchronous result, then calls its handler.
using System;
using System.Text;
using VRage.Utils;

namespace Sandbox.Graphics.GUI
{
    public partial interface IMyAsyncResult
    {
    }

    public partial class MyGuiScreenProgressAsync : MyGuiScreenBase
    {
        private readonly Func<IMyAsyncResult> m_beginAction;
        private readonly Action<IMyAsyncResult, MyGuiScreenProgressAsync> m_endAction;

        public MyGuiScreenProgressAsync(MyStringId text, MyStringId? cancelText, Func<IMyAsyncResult> beginAction, Action<IMyAsyncResult, MyGuiScreenProgressAsync> endAction)
        {
            m_beginAction = beginAction;
            m_endAction = endAction;
        }

        /// <summary>Starts the work when the screen loads; offline the work is done at once.</summary>
        public override void LoadContent()
        {
            base.LoadContent();
            m_endAction(m_beginAction(), this);
        }

        public override string GetFriendlyName() => "MyGuiScreenProgressAsync";
    }
}
