namespace ValleRel.Presentation.Views
{
    /// <summary>
    /// Shows its DataContext, the balloon's text.
    /// </summary>
    public partial class TrayBalloonView
    {
        public TrayBalloonView()
        {
            InitializeComponent();
        }
    }
}
