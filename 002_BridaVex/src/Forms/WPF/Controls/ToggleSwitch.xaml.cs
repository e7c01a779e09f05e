/*
 * An image-based on/off switch: a left click on its image flips IsChecked, and each change of
 * IsChecked swaps the shown image between CheckedImageSource and UncheckedImageSource and raises
 * the bubbling CheckedChanged routed event. Both image properties default to on/off bitmaps packed
 * in the assembly, and replacing either one refreshes the image at once. A click plays a sound
 * only while the static IsAppLoaded flag is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BridaVex.setup;

namespace BridaVex.Forms.WPF.Controls
{
    public partial class ToggleSwitch : UserControl
    {
        /// <summary>
        /// Pack URI prefix for the images folder compiled into the BridaVex assembly; each default
        /// image appends its file name to it.
        /// </summary>
        private const string baseString = "pack://application:,,,/BridaVex;component/Forms/WPF/Images/";

        /// <summary>
        /// Static, so one flag governs the click sound for every ToggleSwitch; it starts false, so
        /// clicks stay silent until some code sets it.
        /// </summary>
        public static bool IsAppLoaded { get; set; } = false;

        /// <summary>
        /// OnCheckedChanged runs on every real change of the value, whether it comes from a click,
        /// from code or from a binding.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(ToggleSwitch), new PropertyMetadata(false, OnCheckedChanged));

        /// <summary>
        /// The default BitmapImage is created once, when the type is initialised, and all instances
        /// that set no image of their own share it.
        /// </summary>
        public static readonly DependencyProperty CheckedImageSourceProperty =
            DependencyProperty.Register("CheckedImageSource", typeof(ImageSource), typeof(ToggleSwitch),
                new PropertyMetadata(new BitmapImage(new Uri($"{baseString}toggle-switch-on.png")), OnImageSourceChanged));

        public static readonly DependencyProperty UncheckedImageSourceProperty =
            DependencyProperty.Register("UncheckedImageSource", typeof(ImageSource), typeof(ToggleSwitch),
                new PropertyMetadata(new BitmapImage(new Uri($"{baseString}toggle-switch-off.png")), OnImageSourceChanged));

        /// <summary>
        /// Has no change callback, so setting Text never touches the image.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(ToggleSwitch), new PropertyMetadata(string.Empty));

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public ImageSource CheckedImageSource
        {
            get => (ImageSource)GetValue(CheckedImageSourceProperty);
            set => SetValue(CheckedImageSourceProperty, value);
        }

        public ImageSource UncheckedImageSource
        {
            get => (ImageSource)GetValue(UncheckedImageSourceProperty);
            set => SetValue(UncheckedImageSourceProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Property-changed callbacks don't fire for default values, so UpdateImage is called here
        /// to show the off image right after construction.
        /// </summary>
        public ToggleSwitch()
        {
            InitializeComponent();
            UpdateImage();
        }

        private void Image_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Setting the property goes through OnCheckedChanged, so the image and the event
            // follow with no extra code here.
            IsChecked = !IsChecked;
            if (IsAppLoaded) PluginSounds.PlayUiSound(PluginSounds.UiSound.Click);
        }

        private static void OnCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toggleSwitch = (ToggleSwitch)d;
            toggleSwitch.UpdateImage();
            // Raised after the image is updated, so handlers already see the new image; because it
            // bubbles, ancestor elements receive it too.
            toggleSwitch.RaiseEvent(new RoutedEventArgs(CheckedChangedEvent)); // Raise the event
        }

        private static void OnImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ToggleSwitch)d).UpdateImage();
        }

        private void UpdateImage()
        {
            // Chosen from the current IsChecked, e.g. true shows CheckedImageSource; the
            // constructor and both property callbacks call this.
            ImageControl.Source = IsChecked ? CheckedImageSource : UncheckedImageSource;
        }

        public static readonly RoutedEvent CheckedChangedEvent =
            EventManager.RegisterRoutedEvent("CheckedChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToggleSwitch));

        public event RoutedEventHandler CheckedChanged
        {
            add { AddHandler(CheckedChangedEvent, value); }
            remove { RemoveHandler(CheckedChangedEvent, value); }
        }
    }
}
