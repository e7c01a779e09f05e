using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BridaVex.keyStrokes
{


    /// <summary>
    /// Holds conversion routines between device buttons and text conversion
    /// </summary>
    public class TextConversion
    {



        /// <summary>
        /// Converts an enum member name into its numeric scan code. The lookup uses the enum member
        /// names (such as "One", "Return" or "LMenu"), not the keys of ScanCodesTxt and not the
        /// Description texts. The match is case-sensitive, so "return" fails.
        /// </summary>
        public static short GetScanCode(String key)
        {
            // Enum.Parse throws ArgumentNullException on null and ArgumentException on an empty or
            // unknown name. A string of digits is read as a number, not as a name: "1" gives 1
            // (Escape), not One (0x02). A number with no member, such as "85", parses without
            // error and gives the undefined value 0x55. A comma-separated list ORs its members
            // together.
            ScanCodes scanEnum = (ScanCodes)Enum.Parse(typeof(ScanCodes), key);
            // Every defined value fits in a short. The highest is 0xDD (221), and NotAssigned
            // stays -1.
            return (short)scanEnum;
        }

        /// <summary>
        /// Same lookup as GetScanCode, with the code returned as uppercase hex text and no zero
        /// padding. For example, "F1" gives 0x3B (59) and "Escape" gives "0x1".
        /// </summary>
        public static String GetScanCodeTxt(String key)
        {
            short code = GetScanCode(key);
            // Hex formatting of a negative short uses its 16-bit two's-complement form, so
            // NotAssigned (-1) becomes "0xFFFF", not "-0x1".
            return string.Format("0x{0:X}", code);
        }



        /// <summary>
        /// Scan Codes found at http://www.gamespp.com/directx/directInputKeyboardScanCodes.html 
        /// and converted to hexadecimal from decimal
        /// </summary>
        public enum ScanCodes
        {
            /// <summary>
            /// -1 lies outside every real scan code and marks a key with no binding. Its
            /// Description is empty, so it has no display text.
            /// </summary>
            [Description("")]
            NotAssigned = -1,
            /// <summary>
            /// A bracketed Description marks a key shown by name, not typed as a character. Some
            /// non-printing keys (RSHIFT, LALT, RCTRL, RALT, the Windows and Japanese keys) carry
            /// unbracketed text instead. Check both forms when matching on Description.
            /// </summary>
            [Description("[ESCAPE]")]
            Escape = 0x01,
            [Description("1")]
            One = 0x02,
            [Description("2")]
            Two = 0x03,
            [Description("3")]
            Three = 0x04,
            [Description("4")]
            Four = 0x05,
            [Description("5")]
            Five = 0x06,
            [Description("6")]
            Six = 0x07,
            [Description("7")]
            Seven = 0x08,
            [Description("8")]
            Eight = 0x09,
            [Description("9")]
            Nine = 0x0A,
            /// <summary>
            /// The digit row runs One = 0x02 up to Nine = 0x0A, then Zero = 0x0B. Zero therefore
            /// follows Nine, not One.
            /// </summary>
            [Description("0")]
            Zero = 0x0B,
            [Description("-")]
            Minus = 0x0C,    /* - on main keyboard */
            [Description("=")]
            Equals = 0x0D,
            [Description("[BACKSPACE]")]
            Backspace = 0x0E,    /* backspace */
            [Description("[TAB]")]
            Tab = 0x0F,
            [Description("Q")]
            Q = 0x10,
            [Description("W")]
            W = 0x11,
            [Description("E")]
            E = 0x12,
            [Description("R")]
            R = 0x13,
            [Description("T")]
            T = 0x14,
            [Description("Y")]
            Y = 0x15,
            [Description("U")]
            U = 0x16,
            [Description("I")]
            I = 0x17,
            [Description("O")]
            O = 0x18,
            [Description("P")]
            P = 0x19,
            [Description("[")]
            LBracket = 0x1A,
            [Description("]")]
            RBracket = 0x1B,
            /// <summary>
            /// Return is the main Enter key. NumPadEnter (0x9C) has a separate code and
            /// description.
            /// </summary>
            [Description("[ENTER]")]
            Return = 0x1C,    /* Enter on main keyboard */
            [Description("[LCTRL]")]
            LControl = 0x1D,
            [Description("A")]
            A = 0x1E,
            [Description("S")]
            S = 0x1F,
            [Description("D")]
            D = 0x20,
            [Description("F")]
            F = 0x21,
            [Description("G")]
            G = 0x22,
            [Description("H")]
            H = 0x23,
            [Description("J")]
            J = 0x24,
            [Description("K")]
            K = 0x25,
            [Description("L")]
            L = 0x26,
            [Description(";")]
            Semicolon = 0x27,
            [Description("'")]
            Apostrophe = 0x28,
            [Description("`")]
            Grave = 0x29,    /* accent grave */
            [Description("[LSHIFT]")]
            LShift = 0x2A,
            [Description("\\")]
            Backslash = 0x2B,
            [Description("Z")]
            Z = 0x2C,
            [Description("X")]
            X = 0x2D,
            [Description("C")]
            C = 0x2E,
            [Description("V")]
            V = 0x2F,
            [Description("B")]
            B = 0x30,
            [Description("N")]
            N = 0x31,
            [Description("M")]
            M = 0x32,
            [Description(",")]
            Comma = 0x33,
            [Description(".")]
            Period = 0x34,    /* . on main keyboard */
            [Description("/")]
            Slash = 0x35,    /* / on main keyboard */
            /// <summary>
            /// This Description has no brackets, unlike LSHIFT's "[LSHIFT]".
            /// </summary>
            [Description("RSHIFT")]
            RShift = 0x36,
            /// <summary>
            /// Multiply is the keypad asterisk. No key in this enum gives a main-keyboard "*".
            /// </summary>
            [Description("[NUM*]")]
            Multiply = 0x37,    /* * on numeric keypad */
            [Description("LALT")]
            LMenu = 0x38,    /* left Alt */
            [Description("[SPACE]")]
            Space = 0x39,
            [Description("[CAPSLOCK]")]
            CapsLock = 0x3A,
            [Description("[F1]")]
            F1 = 0x3B,
            [Description("[F2]")]
            F2 = 0x3C,
            [Description("[F3]")]
            F3 = 0x3D,
            [Description("[F4]")]
            F4 = 0x3E,
            [Description("[F5]")]
            F5 = 0x3F,
            [Description("[F6]")]
            F6 = 0x40,
            [Description("[F7]")]
            F7 = 0x41,
            [Description("[F8]")]
            F8 = 0x42,
            [Description("[F9]")]
            F9 = 0x43,
            [Description("[F10]")]
            F10 = 0x44,
            [Description("[NUMLOCK]")]
            NumLock = 0x45,
            [Description("[SCRLLOCK]")]
            ScrollLock = 0x46,    /* Scroll Lock */
            /// <summary>
            /// Keypad digits are not in numeric order. 7-8-9 come at 0x47-0x49, 4-5-6 at 0x4B-0x4D,
            /// 1-2-3 at 0x4F-0x51, and 0 at 0x52, with Subtract and Add placed between the groups.
            /// </summary>
            [Description("[NUM7]")]
            NumPad7 = 0x47,
            [Description("[NUM8]")]
            NumPad8 = 0x48,
            [Description("[NUM9]")]
            NumPad9 = 0x49,
            [Description("[NUM-]")]
            Subtract = 0x4A,    /* - on numeric keypad */
            [Description("[NUM4]")]
            NumPad4 = 0x4B,
            [Description("[NUM5]")]
            NumPad5 = 0x4C,
            [Description("[NUM6]")]
            NumPad6 = 0x4D,
            [Description("[NUM+]")]
            Add = 0x4E,    /* + on numeric keypad */
            [Description("[NUM1]")]
            NumPad1 = 0x4F,
            [Description("[NUM2]")]
            NumPad2 = 0x50,
            [Description("[NUM3]")]
            NumPad3 = 0x51,
            [Description("[NUM0]")]
            NumPad0 = 0x52,
            [Description("[NUM.]")]
            Decimal = 0x53,    /* . on numeric keypad */
            /// <summary>
            /// Codes jump from 0x53 to 0x57 here. The values in between have no member, though
            /// Enum.Parse of a numeric string still returns them.
            /// </summary>
            [Description("[F11]")]
            F11 = 0x57,
            [Description("[F12]")]
            F12 = 0x58,
            /// <summary>
            /// F13 to F15 and the members marked NEC PC98 or Japanese keyboard exist only on those
            /// layouts, so a standard keyboard never sends them.
            /// </summary>
            [Description("[F13]")]
            F13 = 0x64,    /*                     (NEC PC98) */
            [Description("[F14]")]
            F14 = 0x65,    /*                     (NEC PC98) */
            [Description("[F15]")]
            F15 = 0x66,    /*                     (NEC PC98) */
            [Description("KANA")]
            Kana = 0x70,    /* (Japanese keyboard)            */
            [Description("CONVERT")]
            Convert = 0x79,    /* (Japanese keyboard)            */
            [Description("NOCONVERT")]
            NoConvert = 0x7B,    /* (Japanese keyboard)            */
            [Description("YEN")]
            Yen = 0x7D,    /* (Japanese keyboard)            */
            [Description("[NUM=]")]
            NumPadEquals = 0x8D,    /* = on numeric keypad (NEC PC98) */
            [Description("^")]
            Circumflex = 0x90,    /* (Japanese keyboard)            */
            [Description("@")]
            At = 0x91,    /*                     (NEC PC98) */
            [Description(":")]
            Colon = 0x92,    /*                     (NEC PC98) */
            [Description("_")]
            Underline = 0x93,    /*                     (NEC PC98) */
            [Description("KANJI")]
            Kanji = 0x94,    /* (Japanese keyboard)            */
            [Description("STOP")]
            Stop = 0x95,    /*                     (NEC PC98) */
            [Description("AX")]
            Ax = 0x96,    /*                     (Japan AX) */
            [Description("UNLABELED")]
            Unlabeled = 0x97,    /*                        (J3100) */
            /// <summary>
            /// The keys from here on share their low byte with a main-block key: NumPadEnter with
            /// Return, RControl with LControl, Divide with Slash, and RMenu with LMenu. They differ
            /// only in the 0x80 bit.
            /// </summary>
            [Description("[NUMENTER]")]
            NumPadEnter = 0x9C,    /* Enter on numeric keypad */
            [Description("RCTRL")]
            RControl = 0x9D,
            /// <summary>
            /// This Description repeats Decimal's "[NUM.]". A Description-to-code lookup cannot
            /// tell the two apart and returns whichever member it meets first.
            /// </summary>
            [Description("[NUM.]")]
            NumPadComma = 0xB3,    /* , on numeric keypad (NEC PC98) */
            [Description("[NUM/]")]
            Divide = 0xB5,    /* / on numeric keypad */
            [Description("[PRINT]")]
            SysRq = 0xB7,
            [Description("RALT")]
            RMenu = 0xB8,    /* right Alt */
            /// <summary>
            /// The arrow-keypad block (0xC7-0xD3) skips 0xCA, 0xCC, 0xCE and 0xD4-0xDA. No member
            /// has those values.
            /// </summary>
            [Description("[HOME]")]
            Home = 0xC7,     /* Home on arrow keypad */
            [Description("[ARROWU]")]
            Up = 0xC8,     /* UpArrow on arrow keypad */
            [Description("[PAGEUP]")]
            Prior = 0xC9,     /* PgUp on arrow keypad */
            [Description("[ARROWL]")]
            Left = 0xCB,     /* LeftArrow on arrow keypad */
            [Description("[ARROWR]")]
            Right = 0xCD,     /* RightArrow on arrow keypad */
            [Description("[END]")]
            End = 0xCF,     /* End on arrow keypad */
            [Description("[ARROWD]")]
            Down = 0xD0,     /* DownArrow on arrow keypad */
            [Description("[PAGEDOWN]")]
            Next = 0xD1,     /* PgDn on arrow keypad */
            [Description("[INSERT]")]
            Insert = 0xD2,     /* Insert on arrow keypad */
            [Description("[DELETE]")]
            Delete = 0xD3,     /* Delete on arrow keypad */
            [Description("LWIN")]
            LWin = 0xDB,    /* Left Windows key */
            [Description("RWIN")]
            RWin = 0xDC,    /* Right Windows key */
            [Description("APPS")]
            Apps = 0xDD,    /* AppMenu key */
        }

        // Most keys that generate a printed text will not have their name printed
        // and left as they are. Keys such as F1, F2,... those will be presented ou system specified
        // name. To detect printable text, we keept list of printed texts and list of texts
        // that shuld not be printed
        public static Dictionary<string, int> ScanCodesTxt = new Dictionary<string, int>()
        {
            { "ESCAPE", (int)ScanCodes.Escape },
            { "1", (int)ScanCodes.One },
            { "2", (int)ScanCodes.Two },
            { "3", (int)ScanCodes.Three },
            { "4", (int)ScanCodes.Four },
            { "5", (int)ScanCodes.Five },
            { "6", (int)ScanCodes.Six },
            { "7", (int)ScanCodes.Seven },
            { "8", (int)ScanCodes.Eight },
            { "9", (int)ScanCodes.Nine },
            { "0", (int)ScanCodes.Zero },
            { "-", (int)ScanCodes.Minus },    /* - on main keyboard */
            { "=", (int)ScanCodes.Equals },
            { "BACKSPACE", (int)ScanCodes.Backspace },    /* backspace */
            { "TAB", (int)ScanCodes.Tab },
            { "Q", (int)ScanCodes.Q },
            { "W", (int)ScanCodes.W },
            { "E", (int)ScanCodes.E },
            { "R", (int)ScanCodes.R },
            { "T", (int)ScanCodes.T },
            { "Y", (int)ScanCodes.Y },
            { "U", (int)ScanCodes.U },
            { "I", (int)ScanCodes.I },
            { "O", (int)ScanCodes.O },
            { "P", (int)ScanCodes.P },
            { "[", (int)ScanCodes.LBracket },
            { "]", (int)ScanCodes.RBracket },
            { "ENTER", (int)ScanCodes.Return },    /* Enter on main keyboard */
            { "LCTRL", (int)ScanCodes.LControl },
            { "A", (int)ScanCodes.A },
            { "S", (int)ScanCodes.S },
            { "D", (int)ScanCodes.D },
            { "F", (int)ScanCodes.F },
            { "G", (int)ScanCodes.G },
            { "H", (int)ScanCodes.H },
            { "J", (int)ScanCodes.J },
            { "K", (int)ScanCodes.K },
            { "L", (int)ScanCodes.L },
            { ";", (int)ScanCodes.Semicolon },
            { "'", (int)ScanCodes.Apostrophe },
            { "`", (int)ScanCodes.Grave },    /* accent grave */
            { "LSHIFT", (int)ScanCodes.LShift },
            { "\\", (int)ScanCodes.Backslash },
            { "Z", (int)ScanCodes.Z },
            { "X", (int)ScanCodes.X },
            { "C", (int)ScanCodes.C },
            { "V", (int)ScanCodes.V },
            { "B", (int)ScanCodes.B },
            { "N", (int)ScanCodes.N },
            { "M", (int)ScanCodes.M },
            { ",", (int)ScanCodes.Comma },
            { ".", (int)ScanCodes.Period },    /* . on main keyboard */
            { "/", (int)ScanCodes.Slash },    /* / on main keyboard */
            { "RSHIFT", (int)ScanCodes.RShift },
            { "NUM*", (int)ScanCodes.Multiply },    /* * on numeric keypad */
            { "LALT", (int)ScanCodes.LMenu },    /* left Alt */
            { "space", (int)ScanCodes.Space },
            { "CAPSLOCK", (int)ScanCodes.CapsLock },
            { "F1", (int)ScanCodes.F1 },
            { "F2", (int)ScanCodes.F2 },
            { "F3", (int)ScanCodes.F3 },
            { "F4", (int)ScanCodes.F4 },
            { "F5", (int)ScanCodes.F5 },
            { "F6", (int)ScanCodes.F6 },
            { "F7", (int)ScanCodes.F7 },
            { "F8", (int)ScanCodes.F8 },
            { "F9", (int)ScanCodes.F9 },
            { "F10", (int)ScanCodes.F10 },
            { "NUMLOCK", (int)ScanCodes.NumLock },
            { "SCRLLOCK", (int)ScanCodes.ScrollLock },    /* Scroll Lock */
            { "NUM7", (int)ScanCodes.NumPad7 },
            { "NUM8", (int)ScanCodes.NumPad8 },
            { "NUM9", (int)ScanCodes.NumPad9 },
            { "NUM-", (int)ScanCodes.Subtract },    /* - on numeric keypad */
            { "NUM4", (int)ScanCodes.NumPad4 },
            { "NUM5", (int)ScanCodes.NumPad5 },
            { "NUM6", (int)ScanCodes.NumPad6 },
            { "NUM+", (int)ScanCodes.Add },    /* + on numeric keypad */
            { "NUM1", (int)ScanCodes.NumPad1 },
            { "NUM2", (int)ScanCodes.NumPad2 },
            { "NUM3", (int)ScanCodes.NumPad3 },
            { "NUM0", (int)ScanCodes.NumPad0 },
            { "NUM.", (int)ScanCodes.Decimal },    /* . on numeric keypad */
            { "F11", (int)ScanCodes.F11 },
            { "F12", (int)ScanCodes.F12 },
            { "F13", (int)ScanCodes.F13 },    /*                     (NEC PC98) */
            { "F14", (int)ScanCodes.F14 },    /*                     (NEC PC98) */
            { "F15", (int)ScanCodes.F15 },    /*                     (NEC PC98) */
            { "NUM=", (int)ScanCodes.NumPadEquals },    /* = on numeric keypad (NEC PC98) */
            { "^", (int)ScanCodes.Circumflex },    /* (Japanese keyboard)            */
            { "@", (int)ScanCodes.At },    /*                     (NEC PC98) */
            { ":", (int)ScanCodes.Colon },    /*                     (NEC PC98) */
            { "_", (int)ScanCodes.Underline }    /*                     (NEC PC98) */
        };


        /// <summary>
        /// Lists the ScanCodesTxt keys whose names are shown instead of printed. Any ScanCodesTxt
        /// key not listed here is treated as printable text. The keys must match ScanCodesTxt
        /// exactly, including the lowercase "space", because the default string comparer is
        /// case-sensitive. Both dictionaries hold plain int values, so they can be compared
        /// directly with (int)ScanCodes values or with GetScanCode results.
        /// </summary>
        public static Dictionary<string, int> ScanCodesDontPrint = new Dictionary<string, int>()
        {
            { "ESCAPE", (int)ScanCodes.Escape },
            { "BACKSPACE", (int)ScanCodes.Backspace },    /* backspace */
            { "TAB", (int)ScanCodes.Tab },
            { "ENTER", (int)ScanCodes.Return },    /* Enter on main keyboard */
            { "LCTRL", (int)ScanCodes.LControl },
            { "LSHIFT", (int)ScanCodes.LShift },
            { "RSHIFT", (int)ScanCodes.RShift },
            { "LALT", (int)ScanCodes.LMenu },    /* left Alt */
            { "space", (int)ScanCodes.Space },
            { "CAPSLOCK", (int)ScanCodes.CapsLock },
            { "F1", (int)ScanCodes.F1 },
            { "F2", (int)ScanCodes.F2 },
            { "F3", (int)ScanCodes.F3 },
            { "F4", (int)ScanCodes.F4 },
            { "F5", (int)ScanCodes.F5 },
            { "F6", (int)ScanCodes.F6 },
            { "F7", (int)ScanCodes.F7 },
            { "F8", (int)ScanCodes.F8 },
            { "F9", (int)ScanCodes.F9 },
            { "F10", (int)ScanCodes.F10 },
            { "NUMLOCK", (int)ScanCodes.NumLock },
            { "SCRLLOCK", (int)ScanCodes.ScrollLock },    /* Scroll Lock */
            { "F11", (int)ScanCodes.F11 },
            { "F12", (int)ScanCodes.F12 },
            { "F13", (int)ScanCodes.F13 },    /*                     (NEC PC98) */
            { "F14", (int)ScanCodes.F14 },    /*                     (NEC PC98) */
            { "F15", (int)ScanCodes.F15 },    /*                     (NEC PC98) */
            { "NUM7", (int)ScanCodes.NumPad7 },
            { "NUM8", (int)ScanCodes.NumPad8 },
            { "NUM9", (int)ScanCodes.NumPad9 },
            { "NUM-", (int)ScanCodes.Subtract },    /* - on numeric keypad */
            { "NUM4", (int)ScanCodes.NumPad4 },
            { "NUM5", (int)ScanCodes.NumPad5 },
            { "NUM6", (int)ScanCodes.NumPad6 },
            { "NUM+", (int)ScanCodes.Add },    /* + on numeric keypad */
            { "NUM1", (int)ScanCodes.NumPad1 },
            { "NUM2", (int)ScanCodes.NumPad2 },
            { "NUM3", (int)ScanCodes.NumPad3 },
            { "NUM0", (int)ScanCodes.NumPad0 },
            { "NUM.", (int)ScanCodes.Decimal },    /* . on numeric keypad */
            { "NUM*", (int)ScanCodes.Multiply }
    };
    }
}
