/*
 * Downloads a zip file to a given path while showing progress, then extracts it into a target
 * folder and closes itself. The download starts only once the window has loaded. WebClient
 * progress events drive the progress bar, and the completion handler either reports the error and
 * closes the window or switches the status to installing and calls ExtractZipFile. Extraction
 * reports success or failure in a message box and closes the window in both cases.
 */
using System;
using System.IO.Compression;
using System.Net;
using System.Windows;
using System.IO;

namespace BridaVex.Forms.WPF
{
    public partial class ProgressWindow
    {
        private string downloadUrl;
        private string destinationPath;
        private string extractPath;
        private WebClient webClient;

        /// <summary>
        /// The paths are only stored here; no work starts until the Loaded event fires.
        /// </summary>
        public ProgressWindow(string url, string destPath, string extractPath)
        {
            InitializeComponent();
            downloadUrl = url;
            destinationPath = destPath;
            this.extractPath = extractPath;

            this.Loaded += ProgressWindow_Loaded;
        }

        private void ProgressWindow_Loaded(object sender, RoutedEventArgs e)
        {
            StartDownload();
        }

        private void StartDownload()
        {
            // A new WebClient for this download; the completion handler disposes it first, before
            // it handles either outcome.
            webClient = new WebClient();

            webClient.DownloadProgressChanged += (s, args) =>
            {
                ProgressBar.Value = args.ProgressPercentage;
            };

            webClient.DownloadFileCompleted += (s, args) =>
            {
                webClient.Dispose();
                if (args.Error != null)
                {
                    WpfMessageBox.Show("Download failed: " + args.Error.Message,
                        "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Error);
                    this.Close();
                }
                else
                {
                    StatusLabel.Text = "Installing...";
                    // Reset so that the bar does not stay full during installation.
                    ProgressBar.Value = 0;

                    // Start extraction process
                    ExtractZipFile();
                }
            };

            StatusLabel.Text = "Downloading...";
            // Returns at once; the client raises its events on the thread that started the
            // download, here the UI thread, so the handlers can touch controls directly.
            webClient.DownloadFileAsync(new Uri(downloadUrl), destinationPath);
        }

        private void ExtractZipFile()
        {
            try
            {
                // ZipFile.ExtractToDirectory throws when a file it would write already exists, so
                // an earlier libvlc folder is removed first, with everything in it.
                if(Directory.Exists(extractPath + "/libvlc")) Directory.Delete(extractPath + "/libvlc",true);
                ZipFile.ExtractToDirectory(destinationPath, extractPath);
                WpfMessageBox.Show("Installation completed successfully!",
                    "Success", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                WpfMessageBox.Show("Installation failed: " + ex.Message,
                    "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after either message box, so every extraction attempt ends with the window
                // closed.
                this.Close();
            }
        }
    }
}
