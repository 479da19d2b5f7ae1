/*
 * Declares the user32 RegisterHotKey and UnregisterHotKey imports and converts hot keys between
 * HotKeyItem objects and text of the form "Modifier+Key". HotKeyToString writes that text, and
 * StringToHotKey parses it back, returning null for text it cannot read.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SoldaNex.UI
{
    public class HotKeyItem
    {
        /// <summary>
        /// The defaults describe no modifier and no key (0).
        /// </summary>
        public KeyModifiers Modifier = KeyModifiers.None;
        public Keys Key = 0;
    }
    public class HotKeyHelper
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
        public static string HotKeyToString(KeyModifiers m, Keys vk)
        {
            string r = "";
            // With no modifier only the key name is written; Shift and M give "Shift+M".
            if (m != KeyModifiers.None)
            {
                r += m.ToString() + "+";
            }
            r += vk.ToString();
            return r;
        }
        public static string HotKeyToString(HotKeyItem ki)
        {
            return HotKeyToString(ki.Modifier, ki.Key);
        }
        /// <summary>
        /// 将字符串形式的热键转换成热键结构
        /// 字符串的格式 [Modifier + ]<Key>的形式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        /// <remarks>
        /// 1：Shift + M
        /// 2：Control + Right
        /// </remarks>
        public static HotKeyItem StringToHotKey(string str)
        {
            HotKeyItem hotKey = new HotKeyItem();
            bool bOK = false;
            try
            {
                // One part is read as a bare key and two parts as modifier then key; three or more
                // parts, such as "Shift+Control+M", leave bOK false and yield null.
                string[] kis = str.Split('+');
                if (kis.Length == 1)
                {
                    // Parsing ignores case and surrounding spaces, so "Control + Right" reads as
                    // Control and Right.
                    hotKey.Key = (Keys)Enum.Parse(typeof(Keys), kis[0].Trim(), true);
                    bOK = true;
                }
                else if (kis.Length == 2)
                {
                    hotKey.Modifier = (KeyModifiers)Enum.Parse(typeof(KeyModifiers), kis[0].Trim(), true);
                    hotKey.Key = (Keys)Enum.Parse(typeof(Keys), kis[1].Trim(), true);
                    bOK = true;
                }
            }
            catch
            {
            }
            // Parse failures and a null str are swallowed by the empty catch, which leaves bOK
            // false, so null is returned instead of a partly filled item.
            if (bOK)
            {
                return hotKey;
            }
            return null;
        }
    }
}
