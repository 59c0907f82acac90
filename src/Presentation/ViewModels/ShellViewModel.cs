/*
 * Holds the shell's sign-in state and balloon text, and raises PropertyChanged after each is set.
 */
using System.ComponentModel;

namespace ValleRel.Presentation.ViewModels
{
    public class ShellViewModel : INotifyPropertyChanged
    {
        bool _signedIn;
        string _balloonText;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool SignedIn
        {
            get { return _signedIn; }
            set
            {
                // The event is raised even when the new value equals the old one.
                _signedIn = value;
                OnPropertyChanged(nameof(SignedIn));
            }
        }

        public string BalloonText
        {
            get { return _balloonText; }
            set
            {
                _balloonText = value;
                OnPropertyChanged(nameof(BalloonText));
            }
        }

        void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the event is null, and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
