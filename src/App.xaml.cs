using System.Threading;
using System.Windows;
using log4net.Config;
using ValleRel.Constants;
using ValleRel.Infrastructure;
using ValleRel.Presentation.ViewModels;

namespace ValleRel
{
    public partial class App
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Logging is set up from the log4net section of the app's config file.
            XmlConfigurator.Configure();

            // The running copy's Shell created the restore event; setting it brings that window back.
            EventWaitHandle restoreEvent;
            if (EventWaitHandle.TryOpenExisting(EventNames.RestoreEvent, out restoreEvent))
            {
                restoreEvent.Set();
                Shutdown();
                return;
            }

            new Shell(new Translator()) { DataContext = new ShellViewModel() }.Show();
        }
    }
}
