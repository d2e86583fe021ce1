namespace SECE.Installer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Startup happens through StartupUri in App.xaml, so no code runs here.
        /// </summary>
        public App()
        {
        }
    }
}
