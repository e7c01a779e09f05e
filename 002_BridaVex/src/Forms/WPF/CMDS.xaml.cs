using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BridaVex.Forms.WPF
{
    public partial class CMDS : UserControl
    {

        /// <summary>
        /// The change callback copies the title into TitleBox; the Title getter reads TitleBox
        /// rather than this property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
       DependencyProperty.Register(
           nameof(Title),
           typeof(string),
           typeof(CMDS),
           new PropertyMetadata(string.Empty, (d, e) =>
               ((CMDS)d).TitleBox.Text = (string)e.NewValue));

        /// <summary>
        /// Typing changes BQ.Text but not this property, so setting BQValue again to its last
        /// assigned value raises no change and leaves the typed text in place. The same holds for
        /// BI, SQ and SI.
        /// </summary>
        public static readonly DependencyProperty BQProperty =
           DependencyProperty.Register(
               nameof(BQValue),
               typeof(string),
               typeof(CMDS),
               new PropertyMetadata(string.Empty, (d, e) => ((CMDS)d).BQ.Text = (string)e.NewValue));

        public static readonly DependencyProperty BIProperty =
            DependencyProperty.Register(
                nameof(BIValue),
                typeof(string),
                typeof(CMDS),
                new PropertyMetadata(string.Empty, (d, e) => ((CMDS)d).BI.Text = (string)e.NewValue));

        public static readonly DependencyProperty SQProperty =
            DependencyProperty.Register(
                nameof(SQValue),
                typeof(string),
                typeof(CMDS),
                new PropertyMetadata(string.Empty, (d, e) => ((CMDS)d).SQ.Text = (string)e.NewValue));

        public static readonly DependencyProperty SIProperty =
            DependencyProperty.Register(
                nameof(SIValue),
                typeof(string),
                typeof(CMDS),
                new PropertyMetadata(string.Empty, (d, e) => ((CMDS)d).SI.Text = (string)e.NewValue));

        /// <summary>
        /// Turning this off disables all four boxes and paints them with DisabledBrush in place of
        /// their validation colour.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register(nameof(IsEnabled), typeof(bool), typeof(CMDS),
                new PropertyMetadata(true, OnIsEnabledChanged));

        // Define the brushes and a flag for validity.
        private static readonly Brush ValidBrush =
            new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF16452A"));
        private static readonly Brush DisabledBrush =
            new SolidColorBrush(Color.FromArgb(128, 22, 69, 42));
        private static readonly Brush InvalidBrush = Brushes.LightPink;

        /// <summary>
        /// This is recomputed from all four boxes after any single field is validated, so it
        /// reflects the whole program and not just the last edited field.
        /// </summary>
        public bool IsValid = true;

        // Constructor with validation event handlers.
        public CMDS()
        {
            InitializeComponent();

            // Attach LostFocus event handlers:
            BQ.LostFocus += BQ_LostFocus;
            BI.LostFocus += BI_LostFocus;
            SQ.LostFocus += SQ_LostFocus;
            SI.LostFocus += SI_LostFocus;

            // Attach TextChanged event handlers:
            BQ.TextChanged += (s, e) => ValidateBQ();
            BI.TextChanged += (s, e) => ValidateBI();
            SQ.TextChanged += (s, e) => ValidateSQ();
            SI.TextChanged += (s, e) => ValidateSI();

            // Allow only digits for integer fields.
            BQ.PreviewTextInput += AllowOnlyDigits;
            SQ.PreviewTextInput += AllowOnlyDigits;
            // Allow digits and a decimal point for numeric fields.
            BI.PreviewTextInput += AllowNumberInput;
            SI.PreviewTextInput += AllowNumberInput;

            // Prevent pasting non-digit content.
            DataObject.AddPastingHandler(BQ, OnPasteDigitsOnly);
            DataObject.AddPastingHandler(SQ, OnPasteDigitsOnly);
            DataObject.AddPastingHandler(BI, OnPasteNumbersOnly);
            DataObject.AddPastingHandler(SI, OnPasteNumbersOnly);
        }

        // Public properties.
        public string Title { get => TitleBox.Text; set => SetValue(TitleProperty, value); }
        public string BQValue { get => BQ.Text; set => SetValue(BQProperty, value); }
        public string BIValue { get => BI.Text; set => SetValue(BIProperty, value); }
        public string SQValue { get => SQ.Text; set => SetValue(SQProperty, value); }
        public string SIValue { get => SI.Text; set => SetValue(SIProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }

        private void SetValid(TextBox box)
        {
            box.Background = ValidBrush;
        }

        private void SetInvalid(TextBox box)
        {
            box.Background = Brushes.MistyRose;
        }

        // IsEnabledChanged updates the Background accordingly.
        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CMDS owner)
            {
                bool enabled = (bool)e.NewValue;
                owner.BQ.IsEnabled = enabled;
                owner.BI.IsEnabled = enabled;
                owner.SQ.IsEnabled = enabled;
                owner.SI.IsEnabled = enabled;
                owner.BQ.Background = enabled ? ValidBrush : DisabledBrush;
                owner.BI.Background = enabled ? ValidBrush : DisabledBrush;
                owner.SQ.Background = enabled ? ValidBrush : DisabledBrush;
                owner.SI.Background = enabled ? ValidBrush : DisabledBrush;
                if (enabled)
                    owner.ValidateAll();
            }
        }

        // Event handler for integer field losing focus.
        private void BQ_LostFocus(object sender, RoutedEventArgs e)
        {
            // Formatting only runs after a successful check, which ensures the digits parse. For
            // example, "7" becomes "07". The reassignment raises TextChanged and validation runs
            // again.
            if (ValidateBQ())
                BQ.Text = int.Parse(BQ.Text).ToString("00");
        }

        private void SQ_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ValidateSQ())
                SQ.Text = int.Parse(SQ.Text).ToString("00");
        }

        private void SI_LostFocus(object sender, RoutedEventArgs e)
        {
            string text = SI.Text;
            // A trailing point such as "12." gets a zero appended before parsing, giving "012.00".
            if (text.EndsWith(".") && decimal.TryParse(text + "0", NumberStyles.Number, CultureInfo.InvariantCulture, out decimal decVal))
            {
                SI.Text = decVal.ToString("000.00", CultureInfo.InvariantCulture);
                ValidateSI();
            }
            else
            {
                if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal parsedVal))
                {
                    // Text is only reassigned when it differs from the formatted form, which
                    // avoids a redundant TextChanged. For example, "3.5" becomes "003.50".
                    string formatted = parsedVal.ToString("000.00", CultureInfo.InvariantCulture);
                    if (text != formatted)
                        SI.Text = formatted;
                    ValidateSI();
                }
                else
                {
                    SetInvalid(SI);
                }
            }
        }

        private void BI_LostFocus(object sender, RoutedEventArgs e)
        {
            string text = BI.Text;
            if (text.EndsWith(".") && decimal.TryParse(text + "0", NumberStyles.Number, CultureInfo.InvariantCulture, out decimal decVal))
            {
                // A trailing point is completed the same way here, so "1." becomes "01.000".
                BI.Text = decVal.ToString("00.000", CultureInfo.InvariantCulture);
                ValidateBI();
            }
            else
            {
                if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal parsedVal))
                {
                    // The three-decimal format matches the three places allowed by the BI pattern.
                    // For example, "0.5" becomes "00.500".
                    string formatted = parsedVal.ToString("00.000", CultureInfo.InvariantCulture);
                    if (text != formatted)
                        BI.Text = formatted;
                    ValidateBI();
                }
                else
                {
                    SetInvalid(BI);
                }
            }
        }


        // Allow only digits (for integer fields).
        private void AllowOnlyDigits(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Regex.IsMatch(e.Text, @"^\d$");
        }

        // Allow digits and a decimal point (for numeric fields).
        private void AllowNumberInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Regex.IsMatch(e.Text, @"[\d\.]");
        }

        // Prevent pasting non-digit content in integer fields.
        private void OnPasteDigitsOnly(object sender, DataObjectPastingEventArgs e)
        {
            // The paste is only checked when text can be obtained, converting from other formats
            // if possible. Pastes with no text form pass through unchecked.
            if (e.SourceDataObject.GetDataPresent(DataFormats.Text, true))
            {
                string pasteText = e.SourceDataObject.GetData(DataFormats.Text) as string;
                // Only pure digit runs are accepted. A paste of "12a" is cancelled as a whole
                // rather than filtered.
                if (!Regex.IsMatch(pasteText, @"^\d+$"))
                    e.CancelCommand();
            }
        }

        // Prevent pasting non-numeric content in numeric fields.
        private void OnPasteNumbersOnly(object sender, DataObjectPastingEventArgs e)
        {
            if (e.SourceDataObject.GetDataPresent(DataFormats.Text, true))
            {
                string pasteText = e.SourceDataObject.GetData(DataFormats.Text) as string;
                // This checks only that the pasted text alone parses, not the field text after the
                // paste; validation on TextChanged still judges the result.
                if (!double.TryParse(pasteText, out _))
                    e.CancelCommand();
            }
        }


        // Validation methods.
        private bool ValidateBQ() => ValidateIntField(BQ, @"^\d{1,2}$", "00");
        private bool ValidateSQ() => ValidateIntField(SQ, @"^\d{1,2}$", "00");
        /// <summary>
        /// BI allows at most two integer digits with the first 0 or 1, up to three decimals, and a
        /// minimum of 0.02.
        /// </summary>
        private bool ValidateBI() => ValidateDoubleField(BI, @"^([0-1]?[0-9])(\.\d{1,3})?$", 0.02, "00.000");
        /// <summary>
        /// SI allows up to two decimals and has a minimum of 0.5. Its integer part runs from 0
        /// to 159.
        /// </summary>
        private bool ValidateSI() => ValidateDoubleField(SI, @"^((0?[0-9]|1[0-5])?[0-9])(\.\d{1,2})?$", 0.5, "000.00");

        // Generic validation for integer fields.
        private bool ValidateIntField(TextBox box, string pattern, string format)
        {
            // The format argument is not used here; formatting happens in the LostFocus handlers.
            if (Regex.IsMatch(box.Text, pattern))
            {
                box.Background = ValidBrush;
                UpdateIsValid();
                return true;
            }
            else
            {
                box.Background = InvalidBrush;
                UpdateIsValid();
                return false;
            }
        }

        // Generic validation for double fields.
        private bool ValidateDoubleField(TextBox box, string pattern, double minValue, string format)
        {
            // The pattern runs first, so TryParse only sees digits with an optional point. The
            // minimum is then checked against the parsed value.
            if (Regex.IsMatch(box.Text, pattern) &&
                double.TryParse(box.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double val) &&
                val >= minValue)
            {
                box.Background = ValidBrush;
                UpdateIsValid();
                return true;
            }
            else
            {
                box.Background = InvalidBrush;
                UpdateIsValid();
                return false;
            }
        }

        // Update the overall validity flag.
        private void UpdateIsValid()
        {
            // These patterns and minimums repeat those in the Validate methods and must be changed
            // together with them.
            IsValid = Regex.IsMatch(BQ.Text, @"^\d{1,2}$")
                      && Regex.IsMatch(SQ.Text, @"^\d{1,2}$")
                      && Regex.IsMatch(BI.Text, @"^([0-1]?[0-9])(\.\d{1,3})?$")
                      && double.TryParse(BI.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double bival)
                      && bival >= 0.02
                      && Regex.IsMatch(SI.Text, @"^((0?[0-9]|1[0-5])?[0-9])(\.\d{1,2})?$")
                      && double.TryParse(SI.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double sival)
                      && sival >= 0.5;
        }

        /// <summary>
        /// This re-colours every box and refreshes IsValid. It reports no result itself, so callers
        /// read IsValid afterwards.
        /// </summary>
        public void ValidateAll()
        {
            ValidateBQ();
            ValidateBI();
            ValidateSQ();
            ValidateSI();

        }
    }
}
