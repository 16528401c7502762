using System;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// A key pressed together with modifier keys, such as Ctrl+Shift+S. Two combinations are equal
    /// when key and modifiers are; the text form is the one <see cref="FromString"/> reads back.
    /// </summary>
    public sealed class KeyCombination : IEquatable<KeyCombination>
    {
        private static readonly KeyConverter KeyConverter = new KeyConverter();
        private static readonly ModifierKeysConverter ModifierConverter = new ModifierKeysConverter();

        public KeyCombination(Key key, ModifierKeys modifier)
        {
            Key = key;
            Modifier = modifier;
        }

        public Key Key { get; }

        public ModifierKeys Modifier { get; }

        /// <summary>Reads a combination written by <see cref="ToString"/>, e.g. "Ctrl+Shift+S" or "F5".</summary>
        public static KeyCombination FromString(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                throw new ArgumentException("A key combination needs a key.", nameof(text));
            }

            var parts = text.Split('+').Select(p => p.Trim()).ToArray();
            var modifier = ModifierKeys.None;
            foreach (var part in parts.Take(parts.Length - 1))
            {
                modifier |= (ModifierKeys)ModifierConverter.ConvertFromInvariantString(part);
            }

            var key = (Key)KeyConverter.ConvertFromInvariantString(parts[parts.Length - 1]);
            return new KeyCombination(key, modifier);
        }

        public override string ToString()
        {
            var key = KeyConverter.ConvertToInvariantString(Key);
            return Modifier == ModifierKeys.None ? key : ModifierConverter.ConvertToInvariantString(Modifier) + "+" + key;
        }

        public bool Equals(KeyCombination other)
        {
            return other != null && other.Key == Key && other.Modifier == Modifier;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as KeyCombination);
        }

        public override int GetHashCode()
        {
            return ((int)Key * 397) ^ (int)Modifier;
        }
    }
}
