/*
 * Plays the short WAV embedded in the assembly for a UiSound value through SoundPlayer.Play, which
 * does not wait for playback to end. The resource name is built from the enum member's name, so
 * each member needs a resource of that name. A missing resource plays nothing, and exceptions are
 * only logged.
 */
using System;
using System.Media;

namespace BridaVex.setup
{
    /// <summary>
    /// Short interface sounds, kept in the assembly as Sounds\{name}.wav.
    /// </summary>
    public static class PluginSounds
    {
        public enum UiSound
        {
            Click,
            SoftClick,
            Notify,
            Error
        }

        public static void PlayUiSound(UiSound sound)
        {
            try
            {
                var stream = typeof(PluginSounds).Assembly.GetManifestResourceStream($"BridaVex.setup.Sounds.{sound}.wav");
                if (stream == null)
                {
                    return;
                }
                new SoundPlayer(stream).Play();
            }
            catch (Exception ex)
            {
                WellaVo.LogError(ex);
            }
        }
    }
}
