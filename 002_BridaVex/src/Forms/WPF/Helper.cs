using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace BridaVex.Forms.WPF
{
    public class Helper
    {
        /// <summary>
        /// The stored WindowLeft and WindowTop are offsets from the saved monitor's top-left
        /// corner, not desktop coordinates.
        /// </summary>
        public static System.Windows.Point GetSafeWindowPosition(
            PluginSettings settings,
            System.Windows.Size windowSize)
        {
            var targetMon = MonitorUtils.GetMonitorBoundsByDeviceName(settings.MonitorDeviceName);
            if (targetMon.HasValue)
            {
                var mb = targetMon.Value;

                // For example, a monitor at Left 1920 with WindowLeft 100 gives a desktop left of
                // 2020.
                double left = settings.WindowLeft + mb.Left;
                double top = settings.WindowTop + mb.Top;

                // Make sure the window is *at least partially* inside the chosen monitor
                bool outsideX = (left + windowSize.Width < mb.Left) || (left > mb.Right);
                // Any overlap keeps the saved position. The comparisons are strict, so a window
                // whose edge just touches the monitor edge still counts as inside.
                bool outsideY = (top + windowSize.Height < mb.Top) || (top > mb.Bottom);

                if (!outsideX && !outsideY)
                    return new System.Windows.Point(left, top);   // still inside -> OK
            }

            // Fallback: centre on primary monitor work-area
            var wa = SystemParameters.WorkArea;
            // This centres the window in the primary work area. For a 1920x1040 area at (0,0) and
            // an 800x600 window, the result is (560, 220). A window larger than the area gets a
            // negative offset.
            double x = wa.Left + (wa.Width - windowSize.Width) / 2;
            double y = wa.Top + (wa.Height - windowSize.Height) / 2;

            return new System.Windows.Point(x, y);
        }

        /// <summary>
        /// Static helper class to handle sendConfigurationForm.
        /// </summary>
        public class SendConfigurationForm
        {
            private static System.Threading.Thread? _wpfThread;

            /// <summary>
            /// Blocks the calling thread until the dialog closes. It does not depend on an existing
            /// Application.
            /// </summary>
            public static void CreateTest()
            {

                // Create and run a WPF application on a dedicated STA thread
                var thread = new System.Threading.Thread(() =>
                {
                    // Create and show your configuration window
                    var configWindow = new ConfigFormWpf();
                    configWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                    configWindow.ResizeMode = System.Windows.ResizeMode.NoResize;

                    configWindow.ShowDialog();
                });

                thread.SetApartmentState(System.Threading.ApartmentState.STA); // Required for WPF
                // As a foreground thread, it keeps the process alive while the dialog is open.
                thread.IsBackground = false; // Runs while the UI is active
                thread.Start();
                thread.Join(); // Wait for UI to close before continuing
            }

            /// <summary>
            /// From flight and from main gui.
            /// </summary>
            public static void CreateFv()
            {
                WellaVo.WriteToVaLog("Loading Fv configuration window", "purple");
                // Requires Application.Current to be set, or this throws. Invoke is synchronous,
                // so the caller waits until the window has been shown.
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    // Close existing window if it exists
                    Globals.configurationwindow?.Close();

                    // Create new window
                    Globals.configurationwindow = new ConfigFormWpf
                    {
                        WindowStartupLocation = System.Windows.WindowStartupLocation.Manual,

                        ResizeMode = System.Windows.ResizeMode.NoResize
                    };

                    // Subscribe to the Closed event BEFORE showing
                    Globals.configurationwindow.Closed += OnWindowClosed;

                    // The flag is set before Show so that it is already true by the time the
                    // window appears. OnWindowClosed clears it again.
                    Globals.configwindowopen = true;

                    Globals.configurationwindow.Show();
                });
            }

            public static void Create()
            {
                // Check if another WPF application is already running
                if (System.Windows.Application.Current != null)
                {
                    // Use the existing WPF application
                    ShowOnExistingDispatcher();
                }
                else
                {
                    // Create a new WPF application on a dedicated STA thread
                    _wpfThread = new System.Threading.Thread(() =>
                    {
                        // OnExplicitShutdown keeps this Application running between windows.
                        var app = new System.Windows.Application
                        {
                            ShutdownMode = ShutdownMode.OnExplicitShutdown
                        };

                        // The new Application is now Application.Current on this thread, so the
                        // dispatcher call runs here. It has to come before app.Run, because Run
                        // blocks until shutdown.
                        ShowOnExistingDispatcher();
                        app.Run();
                    });

                    _wpfThread.SetApartmentState(System.Threading.ApartmentState.STA);
                    // As a background thread, this UI thread does not keep the host process alive.
                    _wpfThread.IsBackground = true;
                    _wpfThread.Start();
                }
            }

            private static void ShowOnExistingDispatcher()
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    // Close existing window if it exists
                    if (Globals.configurationwindow != null)
                    {
                        // The handler is detached before Close so that OnWindowClosed does not run
                        // for the old window. Otherwise it would clear the open flag and could
                        // shut the application down while the replacement is being created.
                        Globals.configurationwindow.Closed -= OnWindowClosed;
                        Globals.configurationwindow.Close();
                        Globals.configurationwindow = null;
                    }

                    // Create new window
                    Globals.configurationwindow = new ConfigFormWpf
                    {
                        WindowStartupLocation = System.Windows.WindowStartupLocation.Manual,
                        ResizeMode = System.Windows.ResizeMode.NoResize
                    };

                    // Subscribe to the Closed event
                    Globals.configurationwindow.Closed += OnWindowClosed;

                    Globals.configwindowopen = true;

                    Globals.configurationwindow.Show();
                });
            }

            /// <summary>
            /// Runs on the window's UI thread. It resets both globals so that the next Create
            /// starts fresh.
            /// </summary>
            private static void OnWindowClosed(object? sender, EventArgs e)
            {
                // Clean up; the Application keeps running, as an Application cannot be made twice
                // and the other windows and the next Create use it too.
                Globals.configurationwindow.Closed -= OnWindowClosed;
                Globals.configurationwindow = null;
                Globals.configwindowopen = false;
            }
        }


        /// <summary>
        /// Static helper class to handle sendTheaterForm.
        /// </summary>
        public static class SendTheaterFormWpf
        {
            public static void Create()
            {
                var thread = new System.Threading.Thread(() =>
                {
                    var form = new TheaterForm();

                    // Position screen center
                    form.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    form.Width = 1000;
                    form.Height = 600;
                    form.ResizeMode = System.Windows.ResizeMode.NoResize;

                    // form.Dispatcher belongs to this thread, so Invoke runs Show immediately.
                    form.Dispatcher.Invoke(() => form.Show());
                    // Show does not block. Dispatcher.Run starts this thread's message loop so the
                    // window stays responsive, and it blocks the thread from here on.
                    System.Windows.Threading.Dispatcher.Run();
                });

                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public static class SendPhraseFormFromWpf
        {
            public static void Create()
            {
                var thread = new System.Threading.Thread(() =>
                {
                    var form = new PhraseForm();

                    // Position screen center
                    form.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    form.Width = 1000;
                    form.Height = 600;
                    form.ResizeMode = System.Windows.ResizeMode.NoResize;

                    // The same pattern as the theater window: Show runs inline, then this thread's
                    // message loop takes over.
                    form.Dispatcher.Invoke(() => form.Show());
                    System.Windows.Threading.Dispatcher.Run();
                });

                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Static helper class to handle sendTheaterForm.
        /// </summary>
        public static class SendTheaterForm
        {
            public static void Create(Dictionary<string, BridaVex.map.Airport>? theaterData = null)
            {
                // Check if another WPF application is already running
                if (System.Windows.Application.Current != null)
                {
                    // ShowWindow calls ShowDialog, so this Invoke blocks the calling thread until
                    // the theater window closes.
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowWindow(theaterData);
                    });
                }
                else
                {
                    // Create a new WPF application on a dedicated STA thread
                    var thread = new System.Threading.Thread(() =>
                    {
                        var app = new System.Windows.Application
                        {
                            ShutdownMode = ShutdownMode.OnExplicitShutdown
                        };

                        // ShowDialog runs its own nested loop. app.Run is reached only after the
                        // dialog closes.
                        ShowWindow(theaterData);
                        app.Run();
                    });

                    thread.SetApartmentState(System.Threading.ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }

            private static void ShowWindow(Dictionary<string, BridaVex.map.Airport>? theaterData = null)
            {
                var window = new TheaterForm(theaterData);

                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

                // When called through Invoke, this blocks the dispatcher's owning thread inside a
                // modal loop.
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Static helper class to handle
        /// </summary>
        public class SendTheaterFormOrg
        {
            /// <summary>
            /// Blocks the caller until the dialog closes. No Application is created, and the thread
            /// is foreground.
            /// </summary>
            public static void Create()
            {
                var thread = new System.Threading.Thread(() =>
                {
                    var tcf = new TheaterForm();
                    tcf.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    tcf.ShowDialog();
                });

                thread.SetApartmentState(System.Threading.ApartmentState.STA); // Required for WPF
                thread.Start();
                thread.Join(); // Wait for UI to close before continuing
            }
        }

        public static class SendPhraseForm
        {
            /// <summary>
            /// Holds the single live phrase window, or null when none is open. It is touched only
            /// on the UI thread.
            /// </summary>
            public static PhraseForm? PhraseWindow
            {
                get => (PhraseForm)_phraseWindow;
                private set => _phraseWindow = value;
            }

            // Mono cannot load a class with a field of a WPF type, which would break the callers
            // outside the WPF windows: the window is kept as object.
            private static object _phraseWindow;

            public static void Create()
            {
                // Invoke waits for ShowWindow. Because ShowWindow uses Show, not ShowDialog, the
                // caller returns as soon as the window is visible.
                if (System.Windows.Application.Current != null)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowWindow();
                    });
                }
                else
                {
                    var thread = new System.Threading.Thread(() =>
                    {
                        var app = new System.Windows.Application
                        {
                            ShutdownMode = ShutdownMode.OnExplicitShutdown
                        };

                        // Show is non-blocking, so app.Run keeps this thread's loop alive. With
                        // OnExplicitShutdown, the loop continues after the window closes.
                        ShowWindow();
                        app.Run();
                    });

                    thread.SetApartmentState(System.Threading.ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }

            private static void ShowWindow()
            {
                // ✅ Only create new instance if none exists OR previous one is closed
                if (PhraseWindow == null || !PhraseWindow.IsVisible)
                {
                    PhraseWindow = new PhraseForm();

                    PhraseWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

                    // Clearing the reference on close lets the next Create build a fresh window.
                    PhraseWindow.Closed += (s, e) => PhraseWindow = null;
                    PhraseWindow.Show();
                }
                else
                {
                    // ✅ Just bring to front if already open
                    PhraseWindow.Activate();
                }
            }
        }

        public class SendPhraseFormOrg
        {
            /// <summary>
            /// Blocks the caller until the dialog closes, using a foreground STA thread with no
            /// Application.
            /// </summary>
            public static void Create()
            {
                var thread = new System.Threading.Thread(() =>
                {
                    var pcf = new PhraseForm();
                    pcf.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    pcf.ShowDialog();
                });

                thread.SetApartmentState(System.Threading.ApartmentState.STA); // Required for WPF
                thread.Start();
                thread.Join(); // Wait for UI to close before continuing
            }

        }

        public static class SendSearchForm
        {
            public static void Create(string? docFolder = null)
            {
                // Check if another WPF application is already running
                if (System.Windows.Application.Current != null)
                {
                    // ShowWindow uses ShowDialog, so the calling thread waits until the search
                    // window closes.
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowWindow(docFolder);
                    });
                }
                else
                {
                    // Create a new WPF application on a dedicated STA thread
                    var thread = new System.Threading.Thread(() =>
                    {
                        var app = new System.Windows.Application
                        {
                            ShutdownMode = ShutdownMode.OnExplicitShutdown
                        };

                        ShowWindow(docFolder);
                        app.Run();
                    });

                    thread.SetApartmentState(System.Threading.ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }

            private static void ShowWindow(string? docFolder)
            {
                // docFolder may be null and is passed through unchanged.
                var window = new BMSManualFinder.SearchFromWpf(docFolder);

                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

                ((System.Windows.Window)window).ShowDialog();
            }
        }

        public class SendSearchFormOrg
        {
            /// <summary>
            /// Blocks the caller until the search dialog closes.
            /// </summary>
            public static void Create(string? docFolder = null)
            {
                var thread = new System.Threading.Thread(() =>
                {
                    var sfw = new BMSManualFinder.SearchFromWpf(docFolder);
                    sfw.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    ((System.Windows.Window)sfw).ShowDialog();
                });

                thread.SetApartmentState(System.Threading.ApartmentState.STA); // Required for WPF
                thread.Start();
                thread.Join(); // Wait for UI to close before continuing
            }

        }


        public class SendTestWindow
        {
            /// <summary>
            /// Blocks the caller until the test dialog closes. The foreground thread keeps the
            /// process alive meanwhile.
            /// </summary>
            public static void Create()
            {
                var thread = new System.Threading.Thread(() =>
                {
                    var tcf = new TestWindow();
                    tcf.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    tcf.ShowDialog();
                });

                thread.SetApartmentState(System.Threading.ApartmentState.STA); // Required for WPF
                thread.Start();
                thread.Join(); // Wait for UI to close before continuing
            }

        }
    }
}
