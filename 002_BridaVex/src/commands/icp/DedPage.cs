using BridaVex.sharedMem;
using System;
using System.Text;
using BridaVex.setup;

namespace BridaVex.commands.icp
{
    /// <summary>
    /// Snapshot of the five DED lines, the cursor location and the text between the first pair of
    /// inverse markers.
    /// </summary>
    public class DedPage
    {
        public string[][] DedLines;
        public int CursorLine;
        public int CursorPos;
        public string Selected;
        public string Name = "Not set";

        public DedPage(string name = "Not set")
        {
            string[] dedLines = SharedMem.GetDedLines();
            // On an empty read every field keeps its default and Name stays "Not set".
            if (dedLines.Length == 0)
            {
                WellaVo.WriteToVaLog("Error accessing Falcon DED Data.", "red");
                return;
            }
            string[][] linesArray = new string[5][];
            int cursorLine = 0;
            int cursorPos = 0;
            int inverseTextLocation = -1;
            StringBuilder selectedTextBuilder = new StringBuilder();

            for (int lineIdx = 0; lineIdx < 5; lineIdx++)
            {
                // Words per line; runs of spaces collapse because empty entries are dropped.
                linesArray[lineIdx] = dedLines[lineIdx].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                char[] characters = dedLines[lineIdx].ToCharArray();

                for (int charIdx = 0; charIdx < characters.Length; charIdx++)
                {
                    char character = characters[charIdx];

                    // Character code 2 marks inverse text: the first opens the selection, the
                    // second closes it, and any later ones are ignored.
                    if (((int)character == 2) && !(inverseTextLocation > 1))
                    {
                        inverseTextLocation++;

                        if (inverseTextLocation == 0)
                        {
                            // Positions are one-based, so a marker at index 3 on the first line
                            // gives position 4 and line 1.
                            cursorPos = charIdx + 1;
                            cursorLine = lineIdx + 1;
                            continue;
                        }
                        else if (inverseTextLocation == 1)
                        {
                            // Only the rest of the line holding the closing marker is skipped; the
                            // remaining lines are still split.
                            break;
                        }
                    }
                    // The selection can run across lines because the marker state carries over
                    // between lines.
                    if (inverseTextLocation == 0)
                    {
                        selectedTextBuilder.Append(character.ToString());
                    }
                }
            }
            Name = name;
            DedLines = linesArray;
            CursorLine = cursorLine;
            CursorPos = cursorPos;
            Selected = selectedTextBuilder.ToString();
        }
    }
}
