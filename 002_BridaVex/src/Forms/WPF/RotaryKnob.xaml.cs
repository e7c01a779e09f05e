using System;
using BridaVex.setup;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;

namespace BridaVex.Forms.WPF
{
    public partial class RotaryKnob : UserControl
    {
        public static readonly DependencyProperty MinAngleProperty =
            DependencyProperty.Register(nameof(MinAngle), typeof(double), typeof(RotaryKnob), new PropertyMetadata(0.0));

        public static readonly DependencyProperty MaxAngleProperty =
            DependencyProperty.Register(nameof(MaxAngle), typeof(double), typeof(RotaryKnob), new PropertyMetadata(360.0));

        public static readonly DependencyProperty StepCountProperty =
            DependencyProperty.Register(nameof(StepCount), typeof(int), typeof(RotaryKnob), new PropertyMetadata(4));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(int), typeof(RotaryKnob),
                new PropertyMetadata(0, OnValueChanged));

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(nameof(ImageSource), typeof(ImageSource), typeof(RotaryKnob),
                new PropertyMetadata(null, OnImageSourceChanged));

        public static readonly DependencyProperty IndicatorSourceProperty =
            DependencyProperty.Register(nameof(IndicatorSource), typeof(ImageSource), typeof(RotaryKnob),
                new PropertyMetadata(null, OnIndicatorSourceChanged));

        /// <summary>
        /// When true, a change of Value plays the click sound; while false, changes stay silent.
        /// </summary>
        public static bool IsAppLoaded { get; set; } = false;

        public RotaryKnob()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                UpdateRotation();
                UpdateIndicatorRotation();
            };
        }

        /// <summary>
        /// The canvas is sized to the larger of the two images, and each image is centered inside
        /// it, so the knob and indicator share one center point. An image with no source counts as
        /// 0 by 0.
        /// </summary>
        private void UpdateCanvasSizeAndCenter()
        {
            double knobWidth = KnobImage.Source?.Width ?? 0;
            double knobHeight = KnobImage.Source?.Height ?? 0;
            double indWidth = IndicatorImage.Source?.Width ?? 0;
            double indHeight = IndicatorImage.Source?.Height ?? 0;
            double maxWidth = Math.Max(knobWidth, indWidth);
            double maxHeight = Math.Max(knobHeight, indHeight);
            LayoutRoot.Width = maxWidth;
            LayoutRoot.Height = maxHeight;
            if (KnobImage.Source != null)
            {
                KnobImage.Width = knobWidth;
                KnobImage.Height = knobHeight;
                Canvas.SetLeft(KnobImage, (maxWidth - knobWidth) / 2);
                Canvas.SetTop(KnobImage, (maxHeight - knobHeight) / 2);
            }

            if (IndicatorImage.Source != null) 
            {
                IndicatorImage.Width = indWidth;
                IndicatorImage.Height = indHeight;
                Canvas.SetLeft(IndicatorImage, (maxWidth - indWidth) / 2);
                Canvas.SetTop(IndicatorImage, (maxHeight - indHeight) / 2);
            }
        }

        public double MinAngle
        {
            get => (double)GetValue(MinAngleProperty);
            set
            {
                SetValue(MinAngleProperty, value);
                UpdateIndicatorRotation();
            }
        }

        public double MaxAngle
        {
            get => (double)GetValue(MaxAngleProperty);
            set
            {
                SetValue(MaxAngleProperty, value);
                UpdateIndicatorRotation();
            }
        }

        public ImageSource IndicatorSource
        {
            get => (ImageSource)GetValue(IndicatorSourceProperty);
            set => SetValue(IndicatorSourceProperty, value);
        }

        private void UpdateIndicatorRotation()
        {
            double start = NormalizeAngle(MinAngle);
            double end = NormalizeAngle(MaxAngle);
            double range = ComputeAngleRange(start, end);
            // middleAngle is the midpoint of the sweep, taken modulo 360: from 300 to 60 the range
            // is 120 and the midpoint is 0.
            double middleAngle = (start + range / 2) % 360;
            RotateTransform rotate = new RotateTransform(middleAngle);
            IndicatorImage.RenderTransform = rotate;
        }

        private static void OnIndicatorSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RotaryKnob knob = (RotaryKnob)d;

            if (e.NewValue is ImageSource imageSource)
            {
                knob.IndicatorImage.Source = imageSource;
                knob.IndicatorImage.Visibility = Visibility.Visible;
                knob.UpdateIndicatorRotation();
            }
            else
            {
                knob.IndicatorImage.Source = null;
                knob.IndicatorImage.Visibility = Visibility.Collapsed;
            }
        }

        public int StepCount
        {
            get => (int)GetValue(StepCountProperty);
            set => SetValue(StepCountProperty, value);
        }

        public int Value
        {
            get => (int)GetValue(ValueProperty);
            set
            {
                // Values are clamped to 0 through StepCount minus 1, and the sound plays only when
                // the clamped value actually changes, so clicking past either end makes no click.
                int coercedValue = CoerceValue(value);
                if (coercedValue != Value)
                {
                    SetValue(ValueProperty, coercedValue);
                    if (IsAppLoaded) PluginSounds.PlayUiSound(PluginSounds.UiSound.SoftClick);
                }
            }
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        private static void OnImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RotaryKnob knob = (RotaryKnob)d;
            knob.KnobImage.Source = (ImageSource)e.NewValue;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RotaryKnob knob = (RotaryKnob)d;
            knob.UpdateRotation();
        }

        /// <summary>
        /// With StepCount of 0 or less, every value at or above 0 becomes StepCount minus 1, so the
        /// result can be negative.
        /// </summary>
        private int CoerceValue(int value)
        {
            if (value < 0) return 0;
            if (value >= StepCount) return StepCount - 1;
            return value;
        }

        private void OnMouseLeftClick(object sender, MouseButtonEventArgs e)
        {
            // A left click steps the value up by one and a right click steps it down by one; both
            // stop at the ends of the range.
            Value = CoerceValue(Value + 1);
        }

        private void OnMouseRightClick(object sender, MouseButtonEventArgs e)
        {
            Value = CoerceValue(Value - 1);
        }

        private void UpdateRotation()
        {
            double start = NormalizeAngle(MinAngle);
            double end = NormalizeAngle(MaxAngle);
            double range = ComputeAngleRange(start, end);
            // Positions are spread evenly across the sweep with the ends included: 0 to 270 with 4
            // steps gives 90 degrees per step. A StepCount of 1 divides by zero, giving an angle
            // that is not a number.
            double angleStep = range / (StepCount - 1);
            double finalAngle = NormalizeAngle(start + angleStep * Value);
            RotateTransform rotate = new RotateTransform(finalAngle);
            KnobImage.RenderTransform = rotate;
        }

        private static double NormalizeAngle(double angle)
        {
            angle %= 360;
            // The C# remainder keeps the sign of its operand, so a negative result is moved back
            // into 0 to 360: -90 becomes 270.
            if (angle < 0) angle += 360;
            return angle;
        }

        private static double ComputeAngleRange(double start, double end)
        {
            // An end that is smaller than the start means the sweep wraps through 0: from 300 to
            // 60 the range is 60 + 60 = 120. Equal angles, such as the default 0 and 360, both
            // normalize to 0 and give a range of 0.
            if (end < start) return (360 - start) + end;
            return end - start;
        }

        private void OnIndicatorImageLoaded(object sender, RoutedEventArgs e)
        {
            UpdateCanvasSizeAndCenter();
        }

        private void OnKnobImageLoaded(object sender, RoutedEventArgs e)
        {
            UpdateCanvasSizeAndCenter();
        }
    }
}
