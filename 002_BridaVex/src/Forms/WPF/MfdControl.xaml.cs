using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BridaVex.Forms.WPF
{
    public partial class MfdControl : UserControl, INotifyPropertyChanged
    {
        #region Dual Group Names
        /// <summary>
        /// Radio buttons sharing a GroupName are mutually exclusive across the whole window, so the
        /// Title is folded in to keep each panel's left and right groups apart. Two panels with the
        /// same Title would share groups.
        /// </summary>
        public string LeftGroupName => Title + "left";
        public string RightGroupName => Title + "right";
        #endregion

        #region Dependency Properties

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(
                nameof(Title),
                typeof(string),
                typeof(MfdControl),
                new PropertyMetadata("NAV Left", OnTitleChanged));

        /// <summary>
        /// The radio group names are built from the title, so the bound GroupNames follow it.
        /// </summary>
        private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (MfdControl)d;
            ctl.OnProp(nameof(LeftGroupName));
            ctl.OnProp(nameof(RightGroupName));
        }

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register(
                nameof(IsEnabled),
                typeof(bool),
                typeof(MfdControl),
                new PropertyMetadata(true, OnIsEnabledChanged));

        /// <summary>
        /// Enables or greys out each child combo and radio button directly. Only the combos get the
        /// 0.4 opacity; the radio buttons rely on their own disabled look.
        /// </summary>
        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MfdControl ctl)
            {
                bool isEnabled = (bool)e.NewValue;

                ctl.LeftOsb14.IsEnabled = isEnabled;
                ctl.LeftOsb13.IsEnabled = isEnabled;
                ctl.LeftOsb12.IsEnabled = isEnabled;
                ctl.LeftOsb14Select.IsEnabled = isEnabled;
                ctl.LeftOsb13Select.IsEnabled = isEnabled;
                ctl.LeftOsb12Select.IsEnabled = isEnabled;

                ctl.RightOsb14.IsEnabled = isEnabled;
                ctl.RightOsb13.IsEnabled = isEnabled;
                ctl.RightOsb12.IsEnabled = isEnabled;
                ctl.RightOsb14Select.IsEnabled = isEnabled;
                ctl.RightOsb13Select.IsEnabled = isEnabled;
                ctl.RightOsb12Select.IsEnabled = isEnabled;

                var v = new
                {
                    opacity = isEnabled ? 1.0 : 0.4
                };

                ctl.LeftOsb14.Opacity = v.opacity;
                ctl.LeftOsb13.Opacity = v.opacity;
                ctl.LeftOsb12.Opacity = v.opacity;

                ctl.RightOsb14.Opacity = v.opacity;
                ctl.RightOsb13.Opacity = v.opacity;
                ctl.RightOsb12.Opacity = v.opacity;
            }
        }

        #endregion

        #region Primary Highlight Helper
        /// <summary>
        /// The parameter applies to either side, not just the left. This also re-applies the
        /// enabled state and opacity, so restyling a combo leaves it matching IsEnabled.
        /// </summary>
        private void SetComboBorder(ComboBox combo, bool isLeftPrimary)
        {
            if (combo == null) return;

            if (isLeftPrimary)
            {
                // The brush is built and parsed again on every call rather than cached.
                combo.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#84e369"));
                combo.BorderThickness = new Thickness(2);
            }
            else
            {
                combo.BorderBrush = Brushes.LightGray;
                combo.BorderThickness = new Thickness(2);
            }

            // disabled logic
            if (!IsEnabled)
            {
                combo.IsEnabled = false;
                combo.Opacity = 0.4;
            }
            else
            {
                combo.IsEnabled = true;
                combo.Opacity = 1.0;
            }
        }
        #endregion

        #region Primary Mutual-Exclusion
        private bool _isLeftPrimary14, _isLeftPrimary13, _isLeftPrimary12;
        private bool _isRightPrimary14, _isRightPrimary13, _isRightPrimary12;

        public bool IsLeftPrimary14
        {
            get => _isLeftPrimary14;
            set
            {
                // Only a real change goes on, so the unchecks and notifications raised inside
                // UncheckOthersLeft cannot loop back into this setter.
                if (_isLeftPrimary14 != value)
                {
                    _isLeftPrimary14 = value;
                    if (value)
                    {
                        // The index counts down the buttons: 1 is OSB 14, 2 is OSB 13, 3 is OSB
                        // 12. The same numbering is used in UncheckOthersLeft and
                        // UncheckOthersRight.
                        UncheckOthersLeft(1);
                        Log($"[{Title}] Primary set to Page {1}");
                    }
                    OnProp(nameof(IsLeftPrimary14));
                }
            }
        }

        public bool IsLeftPrimary13
        {
            get => _isLeftPrimary13;
            set
            {
                if (_isLeftPrimary13 != value)
                {
                    _isLeftPrimary13 = value;
                    if (value)
                    {
                        UncheckOthersLeft(2);
                        Log($"[{Title}] Primary set to Page {2}");
                    }
                    OnProp(nameof(IsLeftPrimary13));
                }
            }
        }

        public bool IsLeftPrimary12
        {
            get => _isLeftPrimary12;
            set
            {
                if (_isLeftPrimary12 != value)
                {
                    _isLeftPrimary12 = value;
                    if (value)
                    {
                        UncheckOthersLeft(3);
                        Log($"[{Title}] Primary set to Page {3}");
                    }
                    OnProp(nameof(IsLeftPrimary12));
                }
            }
        }

        public bool IsRightPrimary14
        {
            get => _isRightPrimary14;
            set
            {
                if (_isRightPrimary14 != value)
                {
                    _isRightPrimary14 = value;
                    if (value)
                    {
                        UncheckOthersRight(1);
                        Log($"[{Title}] Primary set to Page {1}");
                    }
                    OnProp(nameof(IsRightPrimary14));
                }
            }
        }

        public bool IsRightPrimary13
        {
            get => _isRightPrimary13;
            set
            {
                if (_isRightPrimary13 != value)
                {
                    _isRightPrimary13 = value;
                    if (value)
                    {
                        UncheckOthersRight(2);
                        Log($"[{Title}] Primary set to Page {2}");
                    }
                    OnProp(nameof(IsRightPrimary13));
                }
            }
        }

        public bool IsRightPrimary12
        {
            get => _isRightPrimary12;
            set
            {
                if (_isRightPrimary12 != value)
                {
                    _isRightPrimary12 = value;
                    if (value)
                    {
                        UncheckOthersRight(3);
                        Log($"[{Title}] Primary set to Page {3}");
                    }
                    OnProp(nameof(IsRightPrimary12));
                }
            }
        }
        #endregion

        /// <summary>
        /// "BLANK" stands for an empty slot. It is never removed from a list and may appear on
        /// several buttons at once, so it is left out of the used-page set.
        /// </summary>
        public List<string> ComboItems { get; set; } = new List<string>
        {
            "BLANK","FCR","HSD","TGP","WPN","SMS","HAD","FLIR","TEST","TFR","FLCS","DTE","RCCE"
        };


        public MfdControl()
        {
            InitializeComponent();
            // The control binds to itself, so the XAML bindings resolve against these properties
            // and not against an outer DataContext.
            DataContext = this;

            // Every slot starts as BLANK, so UpdateComboItems never meets a null selection on its
            // first pass.
            SelectedLeftPage14 = "BLANK";
            SelectedLeftPage13 = "BLANK";
            SelectedLeftPage12 = "BLANK";
            SelectedRightPage14 = "BLANK";
            SelectedRightPage13 = "BLANK";
            SelectedRightPage12 = "BLANK";
			
			// Default: Left Primary (Page 2 / 13)
			this.IsLeftPrimary13 = true;
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnProp(string name)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        /// <summary>
        /// The other flags are written through their fields, not their setters. This avoids calling
        /// back into the setter and logging again. After that the border styles are redrawn and all
        /// three properties are notified, so the bound radio buttons update.
        /// </summary>
        private void UncheckOthersLeft(int selected)
        {
            // Bỏ toggle của các item khác ở cùng nhóm Left
            if (selected != 1) _isLeftPrimary14 = false;
            if (selected != 2) _isLeftPrimary13 = false;
            if (selected != 3) _isLeftPrimary12 = false;

            UpdateComboStylesLeft();
            OnProp(nameof(IsLeftPrimary14));
            OnProp(nameof(IsLeftPrimary13));
            OnProp(nameof(IsLeftPrimary12));
        }

        private void UncheckOthersRight(int selected)
        {
            // Bỏ toggle của các item khác ở cùng nhóm Right
            if (selected != 1) _isRightPrimary14 = false;
            if (selected != 2) _isRightPrimary13 = false;
            if (selected != 3) _isRightPrimary12 = false;

            UpdateComboStylesRight();
            OnProp(nameof(IsRightPrimary14));
            OnProp(nameof(IsRightPrimary13));
            OnProp(nameof(IsRightPrimary12));
        }

        /// <summary>
        /// Any combo change on either side rebuilds the lists of all six combos, which is what
        /// keeps a page from being used twice.
        /// </summary>
        private void OsbCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateComboItems();
        }

        private void UpdateComboItems()
        {
            // The comparison ignores case, so "fcr" and "FCR" count as the same page.
            var selected = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (SelectedLeftPage14 != "BLANK") selected.Add(SelectedLeftPage14);
            if (SelectedLeftPage13 != "BLANK") selected.Add(SelectedLeftPage13);
            if (SelectedLeftPage12 != "BLANK") selected.Add(SelectedLeftPage12);
            if (SelectedRightPage14 != "BLANK") selected.Add(SelectedRightPage14);
            if (SelectedRightPage13 != "BLANK") selected.Add(SelectedRightPage13);
            if (SelectedRightPage12 != "BLANK") selected.Add(SelectedRightPage12);

            UpdateCombo(SelectedLeftPage14, LeftOsb14, selected);
            UpdateCombo(SelectedLeftPage13, LeftOsb13, selected);
            UpdateCombo(SelectedLeftPage12, LeftOsb12, selected);
            UpdateCombo(SelectedRightPage14, RightOsb14, selected);
            UpdateCombo(SelectedRightPage13, RightOsb13, selected);
            UpdateCombo(SelectedRightPage12, RightOsb12, selected);
        }

        private void UpdateComboStylesLeft()
        {
            SetComboBorder(LeftOsb14, IsLeftPrimary14);
            SetComboBorder(LeftOsb13, IsLeftPrimary13);
            SetComboBorder(LeftOsb12, IsLeftPrimary12);
        }

        private void UpdateComboStylesRight()
        {
            SetComboBorder(RightOsb14, IsRightPrimary14);
            SetComboBorder(RightOsb13, IsRightPrimary13);
            SetComboBorder(RightOsb12, IsRightPrimary12);
        }

        /// <summary>
        /// The handler is taken off while ItemsSource and SelectedItem are reassigned, since those
        /// changes raise SelectionChanged and would otherwise call back into UpdateComboItems.
        /// </summary>
        private void UpdateCombo(string currentSelection, ComboBox combo, HashSet<string> selected)
        {
            combo.SelectionChanged -= OsbCombo_SelectionChanged;
            // A combo keeps BLANK, every page that is not used anywhere, and its own current page.
            // For example, if the left OSB 14 holds FCR, the left OSB 14 list still shows FCR, but
            // the other five lists do not.
            combo.ItemsSource = ComboItems.Where(x => x == "BLANK" || !selected.Contains(x) || x == currentSelection).ToList();
            // Puts the selection back after the item list is replaced, so the binding keeps its
            // value.
            combo.SelectedItem = currentSelection;
            combo.SelectionChanged += OsbCombo_SelectionChanged;
        }
        #endregion

        private void Log(string msg)
        {
            System.Diagnostics.Debug.WriteLine(msg);
        }

        #region Instance Props
        private string _selectedLeftPage14, _selectedLeftPage13, _selectedLeftPage12;
        private string _selectedRightPage14, _selectedRightPage13, _selectedRightPage12;

        public string SelectedLeftPage14
        {
            get => _selectedLeftPage14;
            set { _selectedLeftPage14 = value; OnProp(nameof(SelectedLeftPage14)); OnProp(nameof(DisplayedLeftPage14)); }
        }
        /// <summary>
        /// BLANK shows as empty text on the radio button.
        /// </summary>
        public string DisplayedLeftPage14 => _selectedLeftPage14 == "BLANK" ? string.Empty : _selectedLeftPage14;

        public string SelectedLeftPage13
        {
            get => _selectedLeftPage13;
            set { _selectedLeftPage13 = value; OnProp(nameof(SelectedLeftPage13)); OnProp(nameof(DisplayedLeftPage13)); }
        }
        public string DisplayedLeftPage13 => _selectedLeftPage13 == "BLANK" ? string.Empty : _selectedLeftPage13;

        public string SelectedLeftPage12
        {
            get => _selectedLeftPage12;
            set { _selectedLeftPage12 = value; OnProp(nameof(SelectedLeftPage12)); OnProp(nameof(DisplayedLeftPage12)); }
        }
        public string DisplayedLeftPage12 => _selectedLeftPage12 == "BLANK" ? string.Empty : _selectedLeftPage12;

        public string SelectedRightPage14
        {
            get => _selectedRightPage14;
            set { _selectedRightPage14 = value; OnProp(nameof(SelectedRightPage14)); OnProp(nameof(DisplayedRightPage14)); }
        }
        public string DisplayedRightPage14 => _selectedRightPage14 == "BLANK" ? string.Empty : _selectedRightPage14;

        public string SelectedRightPage13
        {
            get => _selectedRightPage13;
            set { _selectedRightPage13 = value; OnProp(nameof(SelectedRightPage13)); OnProp(nameof(DisplayedRightPage13)); }
        }
        public string DisplayedRightPage13 => _selectedRightPage13 == "BLANK" ? string.Empty : _selectedRightPage13;

        public string SelectedRightPage12
        {
            get => _selectedRightPage12;
            set { _selectedRightPage12 = value; OnProp(nameof(SelectedRightPage12)); OnProp(nameof(DisplayedRightPage12)); }
        }
        public string DisplayedRightPage12 => _selectedRightPage12 == "BLANK" ? string.Empty : _selectedRightPage12;
        #endregion
    }
}
