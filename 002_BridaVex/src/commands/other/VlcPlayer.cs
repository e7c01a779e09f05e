/*
 * Builds a song list from a playlist file or a music folder and plays it through one libvlc player
 * that is created on first use. RunPlayer chooses and filters the list, sets the volume and starts
 * at index 0. SendCommand then steers that same player. The player's end-of-song handler queues
 * SendCommand("next"), so playback loops round the list until stop. PlayerLock guards the shared
 * player, list and current index, and Play relies on its callers holding that lock with a
 * non-empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BridaVex.setup;
using LibVLCSharp.Shared;

namespace BridaVex.commands.other
{
    /// <summary>
    /// Plays music through libvlc: the songs of the settings' preset music folder or preset playlist
    /// (.xspf), one after another; the music commands reach the player through SendCommand.
    /// </summary>
    public static class VlcPlayer
    {
        /// <summary>
        /// Extensions are compared after lower-casing, so "Song.MP3" matches.
        /// </summary>
        private static readonly string[] SongTypes = { ".mp3", ".wav", ".flac", ".ogg", ".m4a", ".wma", ".aac" };
        private static readonly object PlayerLock = new object();
        private static LibVLC _libVlc;
        /// <summary>
        /// An empty list means nothing is playing, and SendCommand checks for that.
        /// </summary>
        private static List<string> _songs = new List<string>();
        /// <summary>
        /// Index into _songs of the current song, set only through Play's wrap-round.
        /// </summary>
        private static int _song;

        private static MediaPlayer Player { get; set; }

        /// <summary>
        /// Plays the preset playlist (isPlayList, or UseMusicPlaylist in the settings), else the
        /// preset folder; isByName plays the folder's songs whose name holds the words spoken after
        /// the command.
        /// </summary>
        public static void RunPlayer(bool isPlayList = false, bool isByName = false)
        {
            List<string> songs;
            // isByName overrides both the argument and the setting, so a search by name always
            // reads the folder.
            if (!isByName && (isPlayList || ConfigFile.IsTrue("UseMusicPlaylist")))
            {
                var playList = ConfigFile.GetEntryArray("MusicPlaylistFile", "MusicPlaylistFilePreset");
                // Each XSPF location element holds a file URI, and Uri.LocalPath turns it into a
                // file path. A missing playlist file gives an empty list.
                songs = File.Exists(playList)
                    ? XDocument.Load(playList).Descendants().Where(e => e.Name.LocalName == "location")
                        .Select(e => new Uri(e.Value.Trim()).LocalPath).ToList()
                    : new List<string>();
            }
            else
            {
                var folder = ConfigFile.GetEntryArray("MusicFolder", "MusicFolderPreset");
                // Only files directly in the folder are taken, sorted by full path, so play order
                // is alphabetical unless shuffled.
                songs = Directory.Exists(folder)
                    ? Directory.GetFiles(folder).Where(f => SongTypes.Contains(Path.GetExtension(f).ToLower()))
                        .OrderBy(f => f).ToList()
                    : new List<string>();
                if (isByName)
                {
                    // Matching is a substring test on the lower-cased file name without extension,
                    // e.g. "rain" picks "Purple Rain.mp3".
                    var name = Globals.vaProxy.Command.After().ToLower();
                    songs = songs.Where(f => Path.GetFileNameWithoutExtension(f).ToLower().Contains(name)).ToList();
                }
                else if (ConfigFile.IsTrue("VlcShuffle"))
                {
                    var random = new Random();
                    // A random sort key per song shuffles the list. A search by name is never
                    // shuffled.
                    songs = songs.OrderBy(f => random.Next()).ToList();
                }
            }

            // Reached for a missing folder or playlist, a folder with no listed file types, or a
            // name search that matched nothing.
            if (songs.Count == 0)
            {
                WellaVo.WriteToVaLog("No music found in the music folder or playlist of the settings", "orange");
                Config.SaySomething("No music found", true);
                return;
            }

            try
            {
                lock (PlayerLock)
                {
                    // The player and its LibVLC instance are kept for later calls, which only
                    // replace the list and restart at the first song.
                    if (Player == null)
                    {
                        var libVlcFolder = $@"{Globals.vaProxy.AppsDir}\{Globals.PluginName}\libvlc";
                        // Uses the plug-in's own libvlc folder when present, and otherwise lets
                        // LibVLCSharp look for the library itself.
                        Core.Initialize(Directory.Exists(libVlcFolder) ? libVlcFolder : null);
                        _libVlc = new LibVLC("--no-video");
                        Player = new MediaPlayer(_libVlc);
                        // libvlc can't be called back from its own event thread
                        Player.EndReached += (s, e) => ThreadPool.QueueUserWorkItem(_ => SendCommand("next"));
                    }
                    // MusicVolume must parse as an integer. A bad value ends in the catch below,
                    // like a library load failure.
                    Player.Volume = int.Parse(ConfigFile.GetEntry("MusicVolume"));
                    _songs = songs;
                    Play(0);
                }
            }
            catch (Exception ex)
            {
                WellaVo.LogException(ex, nameof(RunPlayer));
                Config.SaySomething("Unable to start the music player. Is VLC installed?", true);
            }
        }

        /// <summary>
        /// replay, stop, up, down, next, prev, delete (drops the song from what plays), ff, pause,
        /// cont.
        /// </summary>
        public static void SendCommand(string command)
        {
            lock (PlayerLock)
            {
                // Player is null until RunPlayer succeeds once. The list is empty after stop or
                // after deleting its last song.
                if (Player == null || _songs.Count == 0)
                {
                    Config.SaySomething("Music is not playing", true);
                    return;
                }
                // Parsed for every command, including those that leave the volume alone, so a bad
                // VlcVolumeInc value stops any command.
                var step = int.Parse(ConfigFile.GetEntry("VlcVolumeInc"));
                switch (command)
                {
                    case "replay":
                        Play(_song);
                        break;
                    case "stop":
                        Player.Stop();
                        // Clearing the list makes later commands answer "Music is not playing"
                        // until RunPlayer runs again.
                        _songs = new List<string>();
                        break;
                    case "up":
                        // The volume is clamped to 0–100, e.g. at 95 with a step of 10, up gives
                        // 100.
                        Player.Volume = Math.Min(100, Player.Volume + step);
                        break;
                    case "down":
                        Player.Volume = Math.Max(0, Player.Volume - step);
                        break;
                    case "next":
                        Play(_song + 1);
                        break;
                    case "prev":
                        Play(_song - 1);
                        break;
                    case "delete":
                        // Removal shifts the following song into the same index, so Play(_song)
                        // plays it. Deleting the last entry wraps round to index 0.
                        _songs.RemoveAt(_song);
                        if (_songs.Count == 0) Player.Stop();
                        else Play(_song);
                        break;
                    case "ff":
                        // Time is in milliseconds, so this jumps 30 seconds ahead.
                        Player.Time += 30000;
                        break;
                    case "pause":
                        Player.SetPause(true);
                        break;
                    case "cont":
                        Player.SetPause(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Plays song index of the list, wrapping round at both ends.
        /// </summary>
        private static void Play(int index)
        {
            // The double modulo keeps negative indexes in range. With 5 songs, prev from 0 gives
            // (-1 % 5 + 5) % 5 = 4, and next from 4 gives 0.
            _song = (index % _songs.Count + _songs.Count) % _songs.Count;
            using (var media = new Media(_libVlc, _songs[_song]))
            {
                Player.Play(media);
            }
        }
    }
}
