namespace EmptyKeys.UserInterface.Generated
{
    using EmptyKeys.UserInterface.Controls;

    public partial class ServicesTerminalView : UIRoot
    {
        /// <summary>
        /// Merges the shared styles into the view's resources, as the other views do.
        /// </summary>
        private static void InitializeElementResources(UIElement elem)
        {
            elem.Resources.MergedDictionaries.Add(Styles.Instance);
        }
    }
}
