/*
 * Lets a window hide itself, to the tray, when minimised, through the attached MinimizeToTray
 * property. Setting it to true subscribes HideWhenMinimized to the window's StateChanged event,
 * and setting it to false unsubscribes it. Restore brings a hidden window back.
 */
using System;
using System.Windows;

namespace ValleRel.Presentation.AttachedProperties
{
    public static class TrayService
    {
        /// <summary>
        /// When true on a window, the window hides itself, to the tray, once it is minimised.
        /// </summary>
        public static readonly DependencyProperty MinimizeToTrayProperty = DependencyProperty.RegisterAttached(
            "MinimizeToTray", typeof(bool), typeof(TrayService), new PropertyMetadata(false, OnMinimizeToTrayChanged));

        public static bool GetMinimizeToTray(Window window)
        {
            return (bool) window.GetValue(MinimizeToTrayProperty);
        }

        public static void SetMinimizeToTray(Window window, bool value)
        {
            window.SetValue(MinimizeToTrayProperty, value);
        }

        public static void Restore(Window window)
        {
            // Show comes first because a hidden window can't be un-minimised or focused; Activate
            // then brings it to the front.
            window.Show();
            window.WindowState = WindowState.Normal;
            window.Activate();
        }

        static void OnMinimizeToTrayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property works only on a Window, since this cast throws for any other element.
            var window = (Window) d;
            // WPF calls this only when the value really changes, so the handler is never added
            // twice.
            if ((bool) e.NewValue)
                window.StateChanged += HideWhenMinimized;
            else
                window.StateChanged -= HideWhenMinimized;
        }

        static void HideWhenMinimized(object sender, EventArgs e)
        {
            var window = (Window) sender;
            // Normal and Maximized states leave the window shown.
            if (window.WindowState == WindowState.Minimized)
                window.Hide();
        }
    }
}
