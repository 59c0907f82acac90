using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;
using System.Windows.Threading;
using ValleRel.Constants;
using ValleRel.Infrastructure;
using ValleRel.Presentation.AttachedProperties;
using ValleRel.Presentation.ViewModels;
using ValleRel.Presentation.Views;
using ValleRel.Properties;

namespace ValleRel
{
    public partial class Shell
    {
        PropertyObserver<ShellViewModel> _observer;
        EventWaitHandle _restoreEvent;

        public Shell(ITranslator translator)
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;

            // NewValue true means the window is being shown; only hiding shows a balloon, and only
            // when the setting allows it.
            IsVisibleChanged += (o, args) =>
                                    {
                                        // We only do the following if the form is being hidden (rather than shown).
                                        if ((bool) args.NewValue || !Settings.Default.ShowTrayBalloon) return;

                                        // Display a helpful message based on the logged in state.
                                        if (!((ShellViewModel) DataContext).SignedIn)
                                        {
                                            ShowBalloon(translator.Translate("Balloon.ForgotToLogin"));
                                        }
                                        else
                                        {
                                            ShowBalloon(translator.Translate("Balloon.RunningInBackground"));
                                        }
                                    };

            // Create the processes's 'restore from minimzed/hidden' event. This is used for communication between processes
            // (most notably when the 'setup' process launches the app if it's already running).
            // The name makes this a machine-wide event, so any process opening the same name can
            // signal it; if one already exists, this opens it rather than creating a second.
            _restoreEvent = new EventWaitHandle(false, EventResetMode.AutoReset, EventNames.RestoreEvent);

            // LongRunning gives this endless blocking loop its own thread instead of tying up a
            // thread-pool worker.
            Task.Factory.StartNew(() =>
                                      {
                                          while (true)
                                          {
                                              Action callback = Restore;
                                              // AutoReset lets one waiting thread through per
                                              // signal, so each Set restores the window once and
                                              // the wait blocks again until the next signal.
                                              if (_restoreEvent.WaitOne())
                                              {
                                                  // The global event has been placed in a signalled state (set), so execute the restore callback.
                                                  Dispatcher.BeginInvoke(DispatcherPriority.Background, callback);
                                              }
                                          }
                                      }, TaskCreationOptions.LongRunning);
        }

        protected override void OnClosed(EventArgs e)
        {
            // MainWindow.OnClosed() is called as the App process is being closed, so tidy up the tray icon here.

            // Explicitly remove the icon from the tray as it may'nt get done as part of the app closing.
            TaskbarIcon.Visibility = Visibility.Collapsed;
            TaskbarIcon.IsEnabled = false;

            base.OnClosed(e);
        }

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) 
        {
            if (DataContext == null) return;

            // The observer is replaced each time the DataContext changes, so BalloonText changes
            // are handled only for the current view model.
            _observer = new PropertyObserver<ShellViewModel>((ShellViewModel) DataContext)
                .RegisterHandler(n => n.BalloonText, vm => ShowBalloon(vm.BalloonText));
        }

        void ShowBalloon(string text)
        {
            // Null or empty text, such as a cleared BalloonText, shows no balloon.
            if (!String.IsNullOrEmpty(text))
            {
                // The balloon fades out after 3 * 1000 = 3000 ms.
                TaskbarIcon.ShowCustomBalloon(new TrayBalloonView{DataContext = text}, 
                    PopupAnimation.Fade, 3 * 1000);
            }
        }

        void MenuItemShow_Click(object sender, RoutedEventArgs e)
        {
            Restore();
        }

        void Restore()
        {
            TrayService.Restore(this);
        }
        
        void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link opens with the shell's default handler for the URI, usually the browser.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking it handled keeps the Hyperlink from navigating on its own.
            e.Handled = true;
        }
    }
}
