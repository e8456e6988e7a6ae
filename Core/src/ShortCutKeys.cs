using System;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// The user's shortcut keys. Each key combination offered in the shortcut settings has a fixed
    /// code; ShortcutkeyDict maps a code to the window the user chose for it.
    /// </summary>
    public static class ShortCutKeys
    {
        public static Dictionary<int, string> ShortcutkeyDict = new Dictionary<int, string>();

        private static readonly Dictionary<string, int> KeyCodes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "Ctrl + Q", 105 }, { "Ctrl + Alt + V", 108 }, { "Ctrl + E", 109 }, { "Ctrl + D", 110 },
            { "Ctrl + O", 111 }, { "Ctrl + H", 112 }, { "Alt + M", 121 }, { "Alt + N", 122 },
            { "Alt + R", 123 }, { "Ctrl + C", 124 }, { "Ctrl + M", 125 }, { "Ctrl + F", 126 },
            { "Ctrl + T", 127 }, { "Ctrl + R", 129 }, { "Ctrl + I", 130 }, { "Alt + Q", 131 },
            { "Alt + Y", 132 }, { "Alt + E", 133 }, { "Ctrl + A", 134 }, { "Alt + D", 135 },
            { "Alt + F6", 136 }, { "Alt + G", 137 }, { "Alt + S", 138 }, { "Alt + I", 139 },
            { "Shift + T", 140 }, { "Shift + I", 141 }, { "Shift + O", 142 }, { "Shift + H", 143 },
            { "Shift + D", 144 }, { "Shift + S", 145 }, { "Shift + Q", 146 }, { "Shift + R", 147 },
            { "Alt + A", 148 }, { "Shift + E", 149 }, { "Shift + V", 151 }, { "Ctrl + L", 152 },
            { "Shift + F", 154 }
        };

        /// <summary>
        /// The code of a key name such as "Ctrl + C"; 0 for a name that is no key, such as "Select".
        /// </summary>
        public static int GetKeyCode(string keyName)
        {
            int code;
            return keyName != null && KeyCodes.TryGetValue(keyName.Trim(), out code) ? code : 0;
        }

        /// <summary>
        /// The window assigned to the key code, or "" when the key is unassigned.
        /// </summary>
        public static string KeyFeature(int keyCode)
        {
            string window;
            var dict = ShortcutkeyDict;
            return dict != null && dict.TryGetValue(keyCode, out window) ? window : "";
        }
    }
}
