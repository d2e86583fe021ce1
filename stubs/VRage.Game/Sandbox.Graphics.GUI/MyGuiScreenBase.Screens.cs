// Engine stand-in: a screen's lifecycle: content loads when it is added, closing removes it and raises Closed.
namespace Sandbox.Graphics.GUI
{
    public abstract partial class MyGuiScreenBase
    {
        public abstract string GetFriendlyName();

        public virtual void LoadContent()
        {
        }

        public virtual void RecreateControls(bool constructor)
        {
        }

        public virtual bool Update(bool hasFocus) => true;

        public virtual void HandleInput(bool receivedFocusInThisUpdate)
        {
        }

        public virtual bool Draw() => true;

        protected virtual void OnClosed()
        {
        }

        public virtual bool CloseScreen(bool isUnloading = false)
        {
            MyScreenManager.RemoveScreen(this);
            OnClosed();
            Closed?.Invoke(this, isUnloading);
            return true;
        }
    }
}
