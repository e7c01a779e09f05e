using System;

namespace BridaVex.setup {

   public static class VolumeControl {
      public static void SetSystemVolume() {
         string command = Globals.vaProxy.Command.Segment(2);
         SetVolume(command);
      }

      public static void SetVolume(string level) {
         string action;
         // Throws before any volume change if the VolumeStep entry is not a whole number.
         int volumeStep = int.Parse(ConfigFile.GetEntry("VolumeStep"));
         int level_num;
         var audioController = new AudioSwitcher.AudioApi.CoreAudio.CoreAudioController();
         var defaultPlaybackDevice = audioController.DefaultPlaybackDevice;
         var currentVolume = defaultPlaybackDevice.Volume;
         if (!int.TryParse(level, out level_num)) {
            switch (level) {
               case "max" or "full":
                  level_num = 100;
                  action = level;
                  break;

               case "min" or "mute" or "zero":
                  level_num = 0;
                  action = level;
                  break;

               case "up" or "inc" or "increase":
                  // Steps from the current level, rounded to an int; at 95 with a step of 10 this
                  // gives 105, then clamps to 100.
                  level_num = Convert.ToInt32(currentVolume) + volumeStep;

                  if (level_num > 100) {
                     level_num = 100;
                  }

                  action = "up";
                  break;

               case "down" or "dec" or "decrease":
                  // At 5 with a step of 10 this gives -5, then clamps to 0.
                  level_num = Convert.ToInt32(currentVolume) - volumeStep;

                  if (level_num < 0) {
                     level_num = 0;
                  }

                  action = "down";
                  break;

               // An unrecognised word rewrites the current level unchanged, and "unable" is spoken
               // instead.
               default:
                  level_num = Convert.ToInt32(currentVolume);
				  action = "unable";
                  break;
            }
         } else {
            action = level;
         }

         defaultPlaybackDevice.Volume = level_num;
         // The action string is what gets spoken back.
         Config.SaySomething(action, true, 70);
      }
   }
}
