using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BridaVex.setup;

namespace BridaVex.Forms.WPF.Controls
{
    public partial class Switch3Pos : UserControl
    {
        /// <summary>
        /// Only plays the click sound when this is true, so clicks that come before the app
        /// finishes loading stay silent.
        /// </summary>
        public static bool IsAppLoaded { get; set; } = false;


        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(int), typeof(Switch3Pos),
                new PropertyMetadata(0, OnValueChanged));

        /// <summary>
        /// Each switch is given its own list in the constructor, so adding to Images changes only
        /// that switch.
        /// </summary>
        public static readonly DependencyProperty ImagesProperty =
            DependencyProperty.Register(nameof(Images), typeof(List<ImageSource>), typeof(Switch3Pos),
                new PropertyMetadata(new List<ImageSource>(), OnValueChanged));

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(Switch3Pos), new PropertyMetadata(string.Empty));


        public int Value
        {
            get => (int)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public List<ImageSource> Images
        {
            get => (List<ImageSource>)GetValue(ImagesProperty);
            set => SetValue(ImagesProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }


        public Switch3Pos()
        {
            SetCurrentValue(ImagesProperty, new List<ImageSource>());
            InitializeComponent();
            // Images may be set after Value, so the image is applied again on load in case neither
            // change handler found both ready.
            Loaded += (s, e) => UpdateImage();
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Images?.Count > 0)
            {
                // Left click steps forward and wraps: with 3 images, 2 goes to 0.
                Value = (Value + 1) % Images.Count;
                if (IsAppLoaded) PluginSounds.PlayUiSound(PluginSounds.UiSound.Click);
            }
        }

        private void Image_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Images?.Count > 0)
            {
                // Adding Count before the modulo keeps the result non-negative: with 3 images, 0
                // goes to (0 - 1 + 3) % 3 = 2.
                Value = (Value - 1 + Images.Count) % Images.Count;
                if (IsAppLoaded) PluginSounds.PlayUiSound(PluginSounds.UiSound.Click);
            }
        }


        /// <summary>
        /// Shared by Value and Images, so changing either one refreshes the shown image.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Switch3Pos)d).UpdateImage();
        }

        private void UpdateImage()
        {
            // An out-of-range Value leaves the current image in place instead of throwing.
            if (Images != null && Value >= 0 && Value < Images.Count)
                ImageControl.Source = Images[Value];
        }
    }
}
