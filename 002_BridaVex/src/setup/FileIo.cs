using System;
using System.IO;
using System.Linq;

namespace BridaVex.setup
{
    /// <summary>
    /// File helpers for the settings backup, the kneeboard folders and the snapshot command.
    /// A backup is kept beside its file as {file}.bak.
    /// </summary>
    public static class FileIo
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp" };

        /// <summary>
        /// Deletes everything inside a folder and keeps the folder.
        /// </summary>
        public static void ClearFolder(string folderPath)
        {
            var folder = new DirectoryInfo(folderPath);
            if (!folder.Exists)
            {
                return;
            }
            foreach (var file in folder.GetFiles())
            {
                file.Attributes = FileAttributes.Normal;
                file.Delete();
            }
            foreach (var dir in folder.GetDirectories())
            {
                dir.Delete(true);
            }
        }

        public static void Backup(string filePath)
        {
            if (!File.Exists(filePath))
            {
                WellaVo.WriteToVaLog("Nothing to back up: " + filePath, "orange");
                return;
            }
            string backupPath = filePath + ".bak";
            if (File.Exists(backupPath))
            {
                File.SetAttributes(backupPath, FileAttributes.Normal);
            }
            File.Copy(filePath, backupPath, true);
            File.SetAttributes(backupPath, FileAttributes.Normal);
        }

        /// <summary>
        /// Puts the backup of a file back in its place, read-only when asked, so that the
        /// simulator cannot overwrite it.
        /// </summary>
        public static void RestoreFile(string filePath, bool readOnly)
        {
            string backupPath = filePath + ".bak";
            if (!File.Exists(backupPath))
            {
                WellaVo.WriteToVaLog("No backup found for " + filePath, "orange");
                return;
            }
            if (File.Exists(filePath))
            {
                File.SetAttributes(filePath, FileAttributes.Normal);
            }
            File.Copy(backupPath, filePath, true);
            File.SetAttributes(filePath, readOnly ? FileAttributes.ReadOnly : FileAttributes.Normal);
        }

        /// <summary>
        /// Copies the newest picture of a folder into another one.
        /// </summary>
        public static void CopyLatestImage(string sourceFolder, string targetFolder)
        {
            var source = new DirectoryInfo(sourceFolder ?? string.Empty);
            var latest = source.Exists
                ? source.GetFiles()
                    .Where(f => ImageExtensions.Contains(f.Extension.ToLowerInvariant()))
                    .OrderByDescending(f => f.LastWriteTime)
                    .FirstOrDefault()
                : null;
            if (latest == null)
            {
                WellaVo.WriteToVaLog("No picture found in " + sourceFolder, "orange");
                Config.SaySomething("unable", true, 70);
                return;
            }
            latest.CopyTo(Path.Combine(targetFolder, latest.Name), true);
        }
    }
}
