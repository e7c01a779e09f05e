using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVex.commands.BmsDb {
    /// <summary>
    /// Campaign time as a day number plus seconds into that day.
    /// </summary>
    public class GameTime {
        public int Time = 0;
        public int Day = 1;
        int dayS = 86400;
        public GameTime() {
        }
        /// <summary>
        /// File-name form is "&lt;x&gt; DayNN HH-MM-SS". The other form is "DayNN,HH:MM:SS", for
        /// example "Day03,12:30:15", which gives Day 3 and Time 45015.
        /// </summary>
        public GameTime(string gameTime, bool isFileName = false) {
            int massiveNumber = 99999;
            int arrayAlteration;
            char delimiterDate;
            char delimiterTime;

            if (isFileName) {
                arrayAlteration = 1;
                delimiterDate = ' ';
                delimiterTime = '-';
            } else {
                arrayAlteration = 0;
                delimiterDate = ',';
                delimiterTime = ':';
            }

            int hour, minute, second;
            List<string> timestrings = gameTime.Split(delimiterDate).ToList();
            // With no date delimiter, the fallback supplies index 1 for the file-name form. The
            // other form still reads index 0.
            if (timestrings.Count == 1) {
                timestrings.Add("Day01 01-01-01");
            }

            string dayName = timestrings[arrayAlteration];
            if (!int.TryParse(dayName.Replace("Day", ""), out Day)) {
                // An unparsable day gives Day 99 and a huge Time, so the value sorts after real
                // campaign times.
                Day = 99;
                Time = massiveNumber;
            }
            else {
                var time = timestrings[arrayAlteration + 1].Split(delimiterTime);
                if (!int.TryParse(time[0], out hour)) {
                    Time = massiveNumber;
                }
                else {
                    if (!int.TryParse(time[1], out minute)) {
                        Time = massiveNumber;
                    }

                    else {
                        if (!int.TryParse(time[2], out second)) {
                            Time = massiveNumber;
                        } else
                        Time = hour * 60 * 60 + minute * 60 + second;
                    }
                }
            }
        }

        public bool IsActive(GameTime compareTo) {
            // Compares absolute seconds from the start of day 1. Day 3 at 45015 gives
            // 2*86400+45015 = 217815.
            return (Day - 1) * dayS + Time <= (compareTo.Day - 1) * dayS + compareTo.Time;
        }
    }
}
