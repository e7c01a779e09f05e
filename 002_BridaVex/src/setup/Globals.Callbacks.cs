/*
 * Holds the key callback state: a CallBacks object, a name-keyed CallBack table, and two
 * PhrasesData sets, one plain and one expanded.
 */
using System.Collections.Generic;
using BridaVex.keyStrokes;

namespace BridaVex.setup
{
    public static partial class Globals
    {
        public static CallBacks Callbacks = new CallBacks();
        public static Dictionary<string, CallBack> CallBacks = new Dictionary<string, CallBack>();
        public static PhrasesData PhrasesData = new PhrasesData();
        public static PhrasesData PhrasesDataExpanded = new PhrasesData();
    }
}
