/*
 * Shows install progress and controls how long the install runs. StartAndMonitor must run before
 * the window is shown, because the Loaded handler uses its installer to subscribe to events and
 * start the worker thread. Progress updates arrive on that thread and are moved onto the UI
 * dispatcher. On completion the dialog closes itself and its owner, and any close of this window
 * stops the installer.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SECE.Installer
{
    /// <summary>
    /// Interaction logic for dlgInstallProgress.xaml
    /// </summary>
    public partial class dlgInstallProgress : Window
    {
        SECEInstall installer;

        public dlgInstallProgress()
        {
            InitializeComponent();
            this.Loaded += DlgInstallProgress_Loaded;
        }

        public void StartAndMonitor(MainWindow owner, SECEInstall _installer)
        {
            this.Owner = owner;
            this.installer = _installer;
        }

        void DlgInstallProgress_Loaded(object sender, RoutedEventArgs e)
        {
            installer.ProgressUpdate += OnProgressUpdate;
            installer.InstallComplete += Installer_InstallComplete;
            installer.progress = this;
            installer.Install();
        }

        private void Installer_InstallComplete()
        {
            // Raised on the worker thread, so closing is queued on the dispatcher. Closing this
            // window also runs Window_Closing and so calls Stop.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                this.Close();
                this.Owner.Close();
            }));
        }

        private void DoProgressUpdate(string text, uint? min, uint? max, uint? numDone)
        {
            // Any missing bound or value makes the bar indeterminate, as with the plain status
            // messages at the start of the install.
            if (!min.HasValue || !max.HasValue || !numDone.HasValue)
            {
                prgProgress.IsIndeterminate = true;
            }
            else
            {
                prgProgress.IsIndeterminate = false;
                prgProgress.Minimum = min.Value;
                prgProgress.Maximum = max.Value;
                prgProgress.Value = numDone.Value;
            }
            lblProgress.Content = text;
        }

        private void OnProgressUpdate(string text, uint? min, uint? max, uint? numDone)
        {
            // Updates directly when already on the UI thread; otherwise it queues the update on
            // this window's dispatcher without waiting for it.
            if (App.Current.Dispatcher.CheckAccess())
            {
                DoProgressUpdate(text, min, max, numDone);
            }
            else
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    DoProgressUpdate(text, min, max, numDone);
                }
                ));
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Every close, by the user or after completion, aborts the worker thread through Stop.
            installer.Stop();
        }
    }
}
