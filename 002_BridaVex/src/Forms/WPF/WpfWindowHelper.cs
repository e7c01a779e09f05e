/*
 * Shows a WPF window of type T, running the optional initializer on it before it is shown. If the
 * caller is already on the WPF application's dispatcher thread, the window is built there.
 * Otherwise a new background STA thread is started for it. A modal call blocks the caller until
 * the dialog closes. A non-modal window on its own thread runs a dispatcher loop that ends when
 * the window closes.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace BridaVex.Forms.WPF
{
    public static class WpfWindowHelper
    {
       public static void ShowWindow<T>(bool modal, Action<T> initializer) where T : Window, new()
        {
            var ownThread = false;
            // When the caller owns the application dispatcher, the window is created and shown
            // inline, with no new thread.
            if (Application.Current != null && Application.Current.Dispatcher != null && Application.Current.Dispatcher.CheckAccess())
            {
                Run();
                return;
            }

            var thr = new Thread(Run) { IsBackground = true };
            // WPF windows require a single-threaded apartment thread.
            thr.SetApartmentState(ApartmentState.STA);
            // Run captures ownThread, so it is set to true before Start for the new thread to see
            // it.
            ownThread = true;
            thr.Start();
            // Join blocks until ShowDialog returns on the window thread.
            if (modal) thr.Join();

            void Run()
            {
                // A new Application uses explicit shutdown, so closing the window does not end it.
                var app = Application.Current ?? new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
                var win = new T { WindowStartupLocation = WindowStartupLocation.CenterScreen };
                initializer?.Invoke(win);
                if (modal) win.ShowDialog(); else win.Show();
                if (!modal && ownThread)
                {
                    // A non-modal window on its own thread needs a message loop until it closes.
                    win.Closed += (s, e) => win.Dispatcher.InvokeShutdown();
                    Dispatcher.Run();
                }
            }
        }

        public static void ShowWindow<T>(bool modal = true) where T : Window, new()
        {
            ShowWindow<T>(modal, initializer: null);
        }
    }
}
