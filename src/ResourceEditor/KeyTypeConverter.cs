/*
 * Maps a WPF Key to the character it would type on a US-style layout. It extends KeyConverter for
 * char targets and leaves every other target type to the base converter. The Shift state is read
 * from the live keyboard when the conversion runs, not from a key event, so a key should be
 * converted while its press is still current. ConvertToChar is the shortcut: it gives the
 * character, or null for keys with no mapping.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;

namespace ResourceEditor {
    class KeyTypeConverter : KeyConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // The answer for char is given only when the context carries the Key instance; without
            // one, the base converter decides.
            if (destinationType == typeof(char) && context != null && context.Instance != null)
            {
                Key key = (Key)context.Instance;
                return key >= Key.None && key <= Key.OemClear;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(char) && value != null) {
                // The base converter's display string; a single letter, or a digit without Shift,
                // is settled here before the explicit table.
                String str = ConvertToString(value);
                if (!String.IsNullOrEmpty(str) && str.Length == 1){ //此处应该得是一字母
                    if (Char.IsLetter(str, 0))
                        return IsShiftKeyDown() ? str.ToUpper()[0] : str.ToLower()[0];
                    if (Char.IsDigit(str, 0) && !IsShiftKeyDown()) // Shift + 数字 得到的不是特殊符号，需要在后边独立判断处理
                        return str[0];
                }

                // This table is reached for punctuation keys and for digits with Shift held, so
                // Shift+D2 gives '@'. Keys not listed give null rather than falling back to the
                // base conversion.
                switch ((Key)value) {
                    case Key.Oem4: return IsShiftKeyDown() ? '{' : '[';
                    case Key.Oem6: return IsShiftKeyDown() ? '}' : ']';
                    case Key.Oem5: return IsShiftKeyDown() ? '|' : '\\';
                    case Key.D1: return '!';
                    case Key.D2: return '@';
                    case Key.D3: return '#';
                    case Key.D4: return '$';
                    case Key.D5: return '%';
                    case Key.D6: return '^';
                    case Key.D7: return '&';
                    case Key.D8: return '*';
                    case Key.D9: return '(';
                    case Key.D0: return ')';
                    case Key.Space: return ' ';
                    case Key.OemMinus: return IsShiftKeyDown() ? '_' : '-';
                    case Key.OemPlus: return IsShiftKeyDown() ? '+' : '=';
                    case Key.Oem2: return IsShiftKeyDown() ? '?' : '/';
                    case Key.Oem1: return IsShiftKeyDown() ? ':' : ';';
                    case Key.Oem7: return IsShiftKeyDown() ? '"' : '\'';
                    case Key.OemPeriod: return IsShiftKeyDown() ? '>' : '.';
                    case Key.OemComma: return IsShiftKeyDown() ? '<' : ',';
                    default: return null;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public Char? ConvertToChar(Key key)
        {
            // Uses the TypeConverter overload without a context; the null returned for an unmapped
            // key becomes a null Char?.
            return (Char?)ConvertTo(key, typeof(Char));
        }
        private bool IsShiftKeyDown() {
            return Keyboard.IsKeyDown(Key.RightShift) || Keyboard.IsKeyDown(Key.LeftShift);
        }
    }
}
