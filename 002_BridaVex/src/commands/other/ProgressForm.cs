/*
 * Downloads a file to a local path while showing a progress bar, then unzips it into a target
 * folder and closes itself. The constructor builds the controls and then starts the asynchronous
 * download. WebClient events update the bar while the file arrives. When the download ends, the
 * form either reports the error and closes, or moves on to extraction. Extraction first removes
 * any existing libvlc folder under the target, then reports the result and closes the form either
 * way.
 */
using BridaVex.Forms.WPF;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using MessageBox = BridaVex.Forms.WPF.WpfMessageBox;


namespace BridaVex.commands.other
{
    public class ProgressForm : Form
    {
        ProgressBar progressBar;
        Label statusLabel;
        WebClient webClient;
        string downloadUrl, destinationPath, extractPath;
        /// <summary>
        /// The download starts inside the constructor, so InitializeComponents must run first;
        /// otherwise the label and bar would not exist when StartDownload and the progress handler
        /// use them.
        /// </summary>
        public ProgressForm(string url, string destPath, string extractPath)
        {
            downloadUrl = url;
            destinationPath = destPath;
            this.extractPath = extractPath;
            InitializeComponents();
            StartDownload();
        }

        void InitializeComponents()
        {
            this.Text = "Downloading and Installing VLC";
            Size = new Size(400, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // With no control box, the user cannot close the dialog, so it closes only from the
            // download-error branch or from ExtractZipFile.
            ControlBox = false; // No minimize/maximize/close buttons

            statusLabel = new Label() { Text = "Initializing...", AutoSize = true, Top = 20, Left = 20 };
            progressBar = new ProgressBar()
            {
                Style = ProgressBarStyle.Continuous,
                Top = 50,
                Left = 20,
                Width = 350
            };



            Controls.Add(statusLabel);
            Controls.Add(progressBar);
        }

        void StartDownload()
        {
            webClient = new WebClient();
            webClient.DownloadProgressChanged += DownloadProgressChanged;
            webClient.DownloadFileCompleted += DownloadFileCompleted;

            statusLabel.Text = "Downloading...";
            // DownloadFileAsync returns at once, so both handlers are attached before this call to
            // make sure no progress or completion event is missed.
            webClient.DownloadFileAsync(new Uri(downloadUrl), destinationPath);
        }


        void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, which matches the default Minimum and Maximum
            // of ProgressBar.
            progressBar.Value = e.ProgressPercentage;
        }

        void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The client is disposed before either branch, since no later step uses it.
            webClient.Dispose();
            if (e.Error != null)
            {
                MessageBox.Show("Download failed: " + e.Error.Message, "Error", MessageBox.MessageBoxButtons.OK, MessageBox.MessageBoxIcon.Error, 400, 170);
                Close();
            }
            else
            {
                statusLabel.Text = "Installing...";
                progressBar.Value = 0;
                ExtractZipFile();
            }
        }


        void ExtractZipFile()
        {
            try
            {
                // Any existing libvlc folder is deleted recursively first, because
                // ExtractToDirectory throws when a file it would write already exists.
                if (Directory.Exists(extractPath + "/libvlc"))
                    Directory.Delete(extractPath + "/libvlc", true);
                System.IO.Compression.ZipFile.ExtractToDirectory(destinationPath, extractPath);

                MessageBox.Show("Installation completed successfully!", "Success", MessageBox.MessageBoxButtons.OK, MessageBox.MessageBoxIcon.Information, 400, 170);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Installation failed: " + ex.Message, "Error", MessageBox.MessageBoxButtons.OK, MessageBox.MessageBoxIcon.Error, 400, 170);

            }
            finally
            {
                // The form closes in both outcomes, after the success or failure message has been
                // shown.
                Close();
            }
        }
    }
}
