using System;
using System.IO;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace BridaVex.Forms.WPF
{
    public static class WpfMessageBox
    {
        [DllImport("gdi32.dll")]
        static extern IntPtr CreateRoundRectRgn(
            int nLeftRect, int nTopRect, int nRightRect, int nBottomRect,
            int nWidthEllipse, int nHeightEllipse);

        [DllImport("user32.dll")]
        static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);
        public enum MessageBoxButtons
        {
            OK,
            YesNo,
            YesNoCancel
        }

        public enum MessageBoxIcon
        {
            None,
            Information,
            Error,
            Warning,
            Question,
            Hand,
            Asterisk
        }

        public enum DialogResult
        {
            None,
            OK,
            Yes,
            No,
            Cancel
        }

        public static DialogResult Show(string message,
            string title = "Info",
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxIcon icon = MessageBoxIcon.Information,
            int width = 0,
            int height = 0)
        {
            DialogResult result = DialogResult.None;

            Exception dialogException = null;

            var thread = new Thread(() =>
            {
                try
                {
                    // A width of zero or below means the default of 400; the height is always
                    // computed, with a requested height used only as a floor.
                    int calcWidth = width <= 0 ? 400 : width;
                    int calcHeight = CalculateDialogHeight(message, calcWidth, height);
                    result = ShowDialog(message, title, buttons, icon, calcWidth, calcHeight, cornerRadius: 12);
                }
                catch (Exception ex)
                {
                    dialogException = ex;
                }
                finally
                {
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeShutdown();
                }
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            if (dialogException != null)
            {
                throw new InvalidOperationException("Failed to show the WPF message box.", dialogException);
            }

            return result;
        }

        public static WpfMessageBox.DialogResult ShowMsg(string message, string title = "Message",
            WpfMessageBox.MessageBoxButtons buttons = WpfMessageBox.MessageBoxButtons.OK,
            WpfMessageBox.MessageBoxIcon icon = WpfMessageBox.MessageBoxIcon.Information)
        {
            return Show(message, title, buttons, icon);
        }

        private static int CalculateDialogHeight(string message, int width, int requestedHeight)
        {
            int textWidth = width - 60;
            FormattedText ft = new FormattedText(
                message ?? string.Empty,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface("Segoe UI"),
                14,
                Brushes.Black,
                new NumberSubstitution(),
                TextFormattingMode.Display)
            {
                MaxTextWidth = textWidth,
                Trimming = TextTrimming.None,
                TextAlignment = TextAlignment.Left
            };

            // The floor is the requested height, or the text height plus 140 for header, padding
            // and buttons, and never below 170. For example, 60 of text gives 60 + 30 + 60 + 50 =
            // 200.
            int minHeight = (int)Math.Max(requestedHeight > 0 ? requestedHeight : ft.Height + 30 + 60 + 50, 170);

            TextBlock forMeasure = new TextBlock {
                Text = message ?? string.Empty,
                FontSize = 14,
                TextWrapping = TextWrapping.Wrap,
                MaxWidth = textWidth
            };
            forMeasure.Measure(new Size(textWidth, double.PositiveInfinity));
            // The TextBlock measure gives a second estimate of the wrapped text height, with the
            // same 140 added for the surrounding rows.
            double requiredHeight = forMeasure.DesiredSize.Height + 30 + 60 + 50;
            // A taller estimate can raise the height only to 1.3 times the floor: with a floor of
            // 200 and an estimate of 300, the result is 260. Longer text is cut off, not shown in
            // full.
            return requiredHeight > minHeight ? (int)Math.Min(requiredHeight, minHeight * 1.3) : minHeight;
        }

        private static DialogResult ShowDialog(
            string message,
            string title,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            int width,
            int height,
            double cornerRadius = 12) {
            DialogResult result = DialogResult.None;

            var win = new Window {
                Title = title,
                SizeToContent = SizeToContent.Manual, 
                Width = width,
                Height = height + (setup.ConfigFile.IsTrue("EnableResizableMessageBox") ? 30 : 0),
                MinWidth = 400,
                MinHeight = 170,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Topmost = true,
                Background = (SolidColorBrush)(new BrushConverter().ConvertFromString("#FF3C3739"))
            };

            bool isResizable = setup.ConfigFile.IsTrue("EnableResizableMessageBox");

            if (isResizable)
            {
                win.WindowStyle = WindowStyle.SingleBorderWindow;
                win.ResizeMode = ResizeMode.CanResize;
                // AllowsTransparency has to be false with a bordered style, since WPF accepts
                // transparency only when WindowStyle is None.
                win.AllowsTransparency = false; 
                win.SizeToContent = SizeToContent.Manual;
            }
            else
            {
                win.ResizeMode = ResizeMode.NoResize;
                win.WindowStyle = WindowStyle.None;
                // This borderless, transparent window has no frame of its own, so it is clipped to
                // a rounded region when loaded and dragged by the mouse below.
                win.AllowsTransparency = true;
            }

            win.Loaded += (sender, args) => 
            {
                if (!isResizable)
                {
                    // The window handle is only available once the window is loaded, so the region
                    // is set here and not at construction.
                    var hwnd = new WindowInteropHelper(win).Handle;
                    int radius = (int)cornerRadius;
                    // The +1 on width and height makes the region cover the last pixel row and
                    // column, because CreateRoundRectRgn leaves out the right and bottom edges.
                    IntPtr hRgn = CreateRoundRectRgn(0, 0, (int)win.Width + 1, (int)win.Height + 1, radius, radius);
                    SetWindowRgn(hwnd, hRgn, true);
                    
                    // The region is rebuilt whenever the size changes, so the rounded clip keeps
                    // following the window's actual size.
                    win.SizeChanged += (s2, e2) =>
                    {
                        IntPtr newRgn = CreateRoundRectRgn(0, 0, (int)win.ActualWidth + 1, (int)win.ActualHeight + 1, radius, radius);
                        SetWindowRgn(hwnd, newRgn, true);
                    };
                }
            };

            if (!isResizable)
            {
                win.MouseDown += (s, e) =>
                {
                    // DragMove is called only for the left button; with another button held it
                    // would throw.
                    if (e.ChangedButton == MouseButton.Left) win.DragMove();
                };
            }

            var mainGrid = new Grid() { Margin = new Thickness(15) };

            // Header
            Grid headerGrid = new Grid();
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) });

            var headerIcon = new Image()
            {
                Source = new BitmapImage(new Uri("pack://application:,,,/BridaVex;component/Forms/WPF/Images/logo.png")),
                Width = 20,
                Height = 20,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(0, 0, 0, 5)
            };

            Grid.SetColumn(headerIcon, 0);
            headerGrid.Children.Add(headerIcon);
            if (icon != MessageBoxIcon.None)
            {
                var headerRightIcon = new Image()
                {
                    Source = GetWpfIcon(icon),
                    Width = 20,
                    Height = 20,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Margin = new Thickness(0, 0, 0, 5)
                };
                Grid.SetColumn(headerRightIcon, 2);
                headerGrid.Children.Add(headerRightIcon);
            }
            Grid.SetRow(headerGrid, 0);
            mainGrid.Children.Add(headerGrid);

            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var titleText = new TextBlock
            {
                Text = title,
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalAlignment = HorizontalAlignment.Center
            };
            Grid.SetRow(titleText, 1);
            mainGrid.Children.Add(titleText);

            // Inserting a row here leaves five rows, so row 1 becomes an empty Auto row of zero
            // height. The title, message and button panel stay in rows 1, 2 and 3 and still stack
            // in that order.
            mainGrid.RowDefinitions.Insert(1, new RowDefinition { Height = GridLength.Auto });

            var messagePanel = new StackPanel
            {
                Orientation = Orientation.Vertical,
                Margin = new Thickness(0, 0, 0, 15)
            };


            var messageText = new TextBlock
            {
                Text = message,
                TextWrapping = TextWrapping.Wrap,
                VerticalAlignment = VerticalAlignment.Center,
                FontSize = 14,
                Foreground = Brushes.LightGray
            };
            
            if (!isResizable)
            {
                // Wrapping is capped at width minus 50 only for the fixed-size window; in the
                // resizable window the text wraps to the available space.
                messageText.MaxWidth = width - 50;
            }

            messagePanel.Children.Add(messageText);
            Grid.SetRow(messagePanel, 2);
            mainGrid.Children.Add(messagePanel);

            var buttonPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(0, 10, 0, 0)
            };

            void AddButton(string text, DialogResult buttonResult)
            {
                var button = new Button
                {
                    Content = text,
                    Width = 80,
                    Height = 30,
                    Margin = new Thickness(5, 0, 5, 0),
                    FontSize = 12,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    Style = new Style(typeof(Button))
                    {
                        Setters = {
                            new Setter(Button.PaddingProperty, new Thickness(10, 5, 10, 5)),
                            new Setter(Button.BorderThicknessProperty, new Thickness(1)),          
                            new Setter(Button.BorderBrushProperty, Brushes.Gray),          
                            new Setter(Button.BackgroundProperty, Brushes.White),          
                            new Setter(RenderOptions.EdgeModeProperty, System.Windows.Media.EdgeMode.Aliased)         
                        }
                    }
                };
                button.Click += (_, __) => {
                    // result is a variable captured from ShowDialog, so the button that was
                    // clicked decides the return value. Closing the window any other way leaves it
                    // as None.
                    result = buttonResult;
                    win.Close();
                };
                buttonPanel.Children.Add(button);
            }

            switch (buttons)
            {
                // A MessageBoxButtons value outside the three cases adds no buttons, so the dialog
                // can be closed only by other means.
                case MessageBoxButtons.OK:
                    AddButton("OK", DialogResult.OK);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButton("Yes", DialogResult.Yes);
                    AddButton("No", DialogResult.No);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButton("Yes", DialogResult.Yes);
                    AddButton("No", DialogResult.No);
                    AddButton("Cancel", DialogResult.Cancel);
                    break;
            }

            Grid.SetRow(buttonPanel, 3);
            mainGrid.Children.Add(buttonPanel);

            var border = new Border
            {
                Background = (SolidColorBrush)(new BrushConverter().ConvertFromString("#FF3C3739")),
                CornerRadius = new CornerRadius(cornerRadius),
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                Effect = new DropShadowEffect
                {
                    Color = Colors.Black,
                    Direction = 270,
                    ShadowDepth = 4,
                    Opacity = 0.3,
                    BlurRadius = 10
                },
                Child = mainGrid
            };

            win.Content = border;
            win.ShowDialog();

            return result;
        }

        private static ImageSource GetWpfIcon(MessageBoxIcon icon)
        {
            string iconName = null;
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    iconName = "Error";
                    break;
                case MessageBoxIcon.Information:
                    iconName = "Information";
                    break;
                case MessageBoxIcon.Warning:
                    iconName = "Warning";
                    break;
                case MessageBoxIcon.Question:
                    iconName = "Question";
                    break;
                case MessageBoxIcon.Hand:
                    iconName = "Hand";
                    break;
                case MessageBoxIcon.Asterisk:
                    iconName = "Asterisk";
                    break;
                default:
                    iconName = null;
                    break;
            }
            if (iconName == null) return null;
            // The enum names are looked up by name as properties of System.Drawing.SystemIcons, so
            // each name listed above has to match a property there.
            var iconField = typeof(System.Drawing.SystemIcons).GetProperty(iconName)?.GetValue(null);
            var icon32 = (System.Drawing.Icon)iconField;
            // The GDI icon is converted to PNG in memory and loaded with OnLoad caching, so the
            // image is fully decoded before it is returned and no longer needs the stream.
            var bitmap = icon32.ToBitmap();
            var ms = new MemoryStream();
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            bitmap.Dispose();
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = ms;
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}
