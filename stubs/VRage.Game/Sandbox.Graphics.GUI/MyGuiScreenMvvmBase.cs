// Engine stand-in: a screen whose content is a generated view bound to its view model.
using EmptyKeys.UserInterface.Controls;
using Sandbox.Game.Screens.ViewModels;

namespace Sandbox.Graphics.GUI
{
    public abstract partial class MyGuiScreenMvvmBase : MyGuiScreenBase
    {
        private readonly MyViewModelBase m_viewModel;

        protected MyGuiScreenMvvmBase(MyViewModelBase viewModel)
        {
            m_viewModel = viewModel;
        }

        /// <summary>The view the screen made when its content loaded, bound to the view model.</summary>
        public UIRoot View { get; private set; }

        public abstract UIRoot CreateView();

        public override void LoadContent()
        {
            base.LoadContent();
            View = CreateView();
            View.DataContext = m_viewModel;
        }
    }
}
