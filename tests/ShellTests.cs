/*
 * Tests the translator's balloon texts and how PropertyObserver sends changes from the shell's
 * view model to handlers.
 */
using ValleRel.Infrastructure;
using ValleRel.Presentation.ViewModels;
using Xunit;

namespace ValleRel.Tests
{
    public class ShellTests
    {
        [Fact]
        public void TranslatorGivesTheBalloonTexts()
        {
            var translator = new Translator();
            // Each key must exist in the string resource with a non-empty text.
            Assert.False(string.IsNullOrEmpty(translator.Translate("Balloon.ForgotToLogin")));
            Assert.False(string.IsNullOrEmpty(translator.Translate("Balloon.RunningInBackground")));
        }

        [Fact]
        public void BalloonTextChangeReachesItsHandlerAndSignedInDoesNot()
        {
            var viewModel = new ShellViewModel();
            string shown = null;
            var calls = 0;
            new PropertyObserver<ShellViewModel>(viewModel)
                .RegisterHandler(n => n.BalloonText, vm => { shown = vm.BalloonText; calls++; });

            // SignedIn does raise PropertyChanged, but no handler is registered for it, so calls
            // stays at 0.
            viewModel.SignedIn = true;
            Assert.Equal(0, calls);

            viewModel.BalloonText = "Hello";
            Assert.Equal(1, calls);
            Assert.Equal("Hello", shown);
        }
    }
}
