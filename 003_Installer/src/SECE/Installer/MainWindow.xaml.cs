/*
 * Runs the installer's main window. It finds the Steam library folders, fills both path boxes from
 * config.json or by detection, and revalidates them on every edit. Each edit runs Prevalidate,
 * which checks the directories, sets the matching SECEInstall path fields, disables OK and
 * rewrites config.json. Only the Check button, through Precheck's hash test, can enable OK. OK
 * hands the shared SECEInstall to the progress dialog, hides this window and shuts the application
 * down once that dialog closes. MyWpfExtensions lets WinForms dialogs take a WPF window as their
 * owner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VDF;
using System.Windows.Forms;
using System.Windows;

public static class MyWpfExtensions
{
    /// <summary>
    /// Wraps a raw window handle so a WPF window can be passed wherever WinForms expects an
    /// IWin32Window owner.
    /// </summary>
    private class OldWindow : System.Windows.Forms.IWin32Window
    {
        private readonly IntPtr _handle;
        public OldWindow(IntPtr handle)
        {
            _handle = handle;
        }

        #region IWin32Window Members
        IntPtr System.Windows.Forms.IWin32Window.Handle
        {
            get { return _handle; }
        }
        #endregion
    }

    public static System.Windows.Forms.IWin32Window GetIWin32Window(this System.Windows.Media.Visual visual)
    {
        // The visual must already be hosted in an HwndSource; otherwise source is null and reading
        // Handle throws.
        var source = System.Windows.PresentationSource.FromVisual(visual) as System.Windows.Interop.HwndSource;
        System.Windows.Forms.IWin32Window win = new OldWindow(source.Handle);
        return win;
    }
}

namespace SECE.Installer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shared with the progress dialog once OK is pressed; its two path fields are kept in step
        /// with the text boxes by validation.
        /// </summary>
        SECEInstall installer;
        /// <summary>
        /// SteamApps folders of every known library, with the default Program Files (x86) library
        /// added first.
        /// </summary>
        List<string> steamLibraries;
        public MainWindow()
        {
            InitializeComponent();

            installer = new SECEInstall();
            DetectSteamLibraries();

            // Set whenever config.json exists, even if reading it threw, so a broken config still
            // skips detection.
            bool loadedConfig = false;
            if (File.Exists("config.json"))
            {
                try
                {
                    var config = SECEInstallerConfig.LoadFrom("config.json");
                    installer.SEInstallDir = txtSEInstallDir.Text = config.SEPath;
                    installer.SECEInstallDir = txtSECEInstallDir.Text = config.SECEPath;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    File.WriteAllText("EXCEPTION.log", e.ToString());
                }
                loadedConfig = true;
            }

            if (!loadedConfig)
            {
                installer.SEInstallDir = txtSEInstallDir.Text = detectSEDir();
                // Defaults the SECE folder to a sibling of the game folder, e.g.
                // ...\common\SpaceEngineers gives ...\common\SECE after GetFullPath resolves the
                // "..".
                installer.SECEInstallDir = txtSECEInstallDir.Text = Path.GetFullPath(Path.Combine(installer.SEInstallDir, "..", "SECE"));
            }

            Prevalidate();
        }

        private void DetectSteamLibraries()
        {
            var ProgramFilesx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            var defLibrary = Path.Combine(ProgramFilesx86, @"Steam", "SteamApps");
            var vdfFile = Path.Combine(ProgramFilesx86, "Steam", "SteamApps", "libraryfolders.vdf");

            steamLibraries = new List<string>()
            {
                defLibrary
            };

            // Each child of LibraryFolders, apart from the two stats keys, holds an extra library
            // path stored with doubled backslashes, which are collapsed before SteamApps is
            // appended.
            NestedElementFile vdf = new VDFFile(vdfFile);
            foreach (var val in vdf.Elements["LibraryFolders"].Children)
            {
                if (val.Key == "TimeNextStatsReport") continue;
                if (val.Key == "ContentStatsID") continue;

                steamLibraries.Add(Path.Combine(val.Value.Value.Replace(@"\\", @"\"), @"SteamApps"));
            }
        }

        private string detectSEDir()
        {
            // Returns the first library that contains common\SpaceEngineers, or falls back to the
            // default library's path even if it does not exist.
            foreach (var lib in steamLibraries)
            {
                string testdir = Path.Combine(lib, "common", "SpaceEngineers");
                Console.WriteLine(testdir);
                if (Directory.Exists(testdir))
                {
                    return testdir;
                }
            }
            return Path.Combine(steamLibraries[0], "common", "SpaceEngineers");
        }

        private void cmdSEBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = false;
            dlg.SelectedPath = txtSEInstallDir.Text;
            // Owning the dialog through this window's HWND makes it modal to the installer window.
            if (dlg.ShowDialog(this.GetIWin32Window()) == System.Windows.Forms.DialogResult.OK)
            {
                installer.SEInstallDir = txtSEInstallDir.Text = dlg.SelectedPath;
                Prevalidate();
            }
        }

        private void cmdSECEBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            if (dlg.ShowDialog(this.GetIWin32Window()) == System.Windows.Forms.DialogResult.OK)
            {
                installer.SECEInstallDir = txtSECEInstallDir.Text = dlg.SelectedPath;
                Prevalidate();
            }
        }

        /// <summary>
        /// Runs the full hash check. OK is enabled only when the check passes and an SECE path is
        /// entered, and the message goes to the SE status label whether the check passed or failed.
        /// </summary>
        private void Revalidate()
        {
            string error;
            if (installer.Precheck(out error))
            {
                lblSEStatus.Foreground = System.Windows.Media.Brushes.Green;
                cmdOK.IsEnabled = !String.IsNullOrEmpty(txtSECEInstallDir.Text);
            }
            else
            {
                lblSEStatus.Foreground = System.Windows.Media.Brushes.Red;
                cmdOK.IsEnabled = false;
            }
            lblSEStatus.Content = error;
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            // The progress dialog starts the install from its Loaded handler. ShowDialog blocks
            // here until that dialog closes, and the application then exits whether or not the
            // install finished.
            this.IsEnabled = false;
            var diialogue = new dlgInstallProgress();
            diialogue.StartAndMonitor(this, installer);
            Hide();
            diialogue.ShowDialog();
            this.IsEnabled = true;
            App.Current.Shutdown();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            App.Current.Shutdown();
        }

        private void Prevalidate()
        {
            // && skips the SECE check when the SE path fails, so the SECE label and installer
            // field keep their previous state.
            cmdCheck.IsEnabled = PrevalidateSE() && PrevalidateSECE();
            // Any change to the paths requires the hash check to run again before installing.
            cmdOK.IsEnabled = false;
            // Saves on every call, including each keystroke through TextChanged, so config.json
            // holds the latest box contents.
            var config = new SECEInstallerConfig
            {
                SECEPath = txtSECEInstallDir.Text,
                SEPath = txtSEInstallDir.Text
            };
            config.SaveTo("config.json");
        }

        private bool PrevalidateSE()
        {
            if (steamLibraries == null) return false;

            // Cleared first so the installer never keeps a path that failed this check.
            installer.SEInstallDir = "";
            if (String.IsNullOrEmpty(txtSEInstallDir.Text))
            {
                lblSEStatus.Content = "Install directory must be specified!";
                lblSEStatus.Foreground = System.Windows.Media.Brushes.Red;
                return false;
            }

            if (!Directory.Exists(txtSEInstallDir.Text))
            {
                lblSEStatus.Content = "Install directory must exist!";
                lblSEStatus.Foreground = System.Windows.Media.Brushes.Red;
                return false;
            }

            lblSEStatus.Content = "Good to go!";
            lblSEStatus.Foreground = System.Windows.Media.Brushes.Green;
            installer.SEInstallDir = txtSEInstallDir.Text;
            return true;
        }

        private bool PrevalidateSECE()
        {
            if (steamLibraries == null) return false;

            installer.SECEInstallDir = "";
            if (String.IsNullOrEmpty(txtSECEInstallDir.Text))
            {
                lblSECEStatus.Content = "Install directory must be specified!";
                lblSECEStatus.Foreground = System.Windows.Media.Brushes.Red;
                return false;
            }

            foreach (var lib in steamLibraries)
            {
                // Accepts the path only if its grandparent exactly equals a library folder. For
                // example, D:\Steam\SteamApps\common\SECE passes for the library
                // D:\Steam\SteamApps. The comparison is case-sensitive, and a trailing separator
                // on the entered path shifts the grandparent so the path fails.
                if (Path.GetDirectoryName(Path.GetDirectoryName(txtSECEInstallDir.Text)) == lib)
                {
                    lblSECEStatus.Content = "Good to go!";
                    lblSECEStatus.Foreground = System.Windows.Media.Brushes.Green;
                    installer.SECEInstallDir = txtSECEInstallDir.Text;
                    return true;
                }
            }

            lblSECEStatus.Content = "SECE must be installed in a Steam Library. (..\\SteamApps\\common\\SECE would be acceptable, for instance.)";
            lblSECEStatus.Foreground = System.Windows.Media.Brushes.Red;
            return false;
        }

        private void txtSEInstallDir_LostFocus(object sender, RoutedEventArgs e)
        {
            Prevalidate();
        }

        private void txtSECEInstallDir_LostFocus(object sender, RoutedEventArgs e)
        {
            Prevalidate();
        }

        private void cmdCheck_Click(object sender, RoutedEventArgs e)
        {
            Revalidate();
        }

        /// <summary>
        /// Both TextChanged and LostFocus run Prevalidate, so any edit disables OK until Check is
        /// clicked again.
        /// </summary>
        private void txtSEInstallDir_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            Prevalidate();
        }

        private void txtSECEInstallDir_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            Prevalidate();
        }
    }
}
