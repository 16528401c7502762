/*
 * Hands out shared solid-colour and pattern brushes through the two Get methods, which look in a
 * static cache first and otherwise build a new brush. A brush built with isStatic true adds itself
 * to the cache in its constructor. The lookup keys, the colour's Argb value or patternHash of the
 * pattern, are the same values GetHashCode returns for that brush. Every cache access locks the
 * cache object itself.
 */
using System;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Drawing
{
    [Cognex.Telvaren.Serialization.TelvarenSerializable]
    public class TelvarenBrush : TelvarenDisposableTagContainer, ITelvarenPatternBrush
    {
        /// <summary>
        /// Once the cache holds this many entries, Get still returns fresh brushes but builds them
        /// with isStatic false, so they are never added.
        /// </summary>
        private const int MaxCache = 100;
        private static readonly TelvarenHashArray __cache = new TelvarenHashArray();
        private TelvarenColor _color;
        private ITelvarenImage _pattern;

        internal TelvarenBrush(TelvarenColor color, bool isStatic)
            : this(color, null, isStatic)
        {
        }

        internal TelvarenBrush(TelvarenColor color, ITelvarenImage pattern, bool isStatic)
            : base(isStatic)
        {
            _color = color;
            _pattern = pattern;
            if (isStatic)
                lock (__cache)
                    __cache.Add(this);
        }

        private TelvarenBrush()
            : base(false)
        {
        }

        public static ITelvarenBrush Get(TelvarenColor color)
        {
            // A fully transparent colour yields null rather than a brush, so callers must handle a
            // null result.
            if (color.A == 0)
                return null;

            ITelvarenBrush result;
            lock (__cache)
                result = (ITelvarenBrush)__cache.GetItem(color.Argb);

            // On a miss the new brush is cached only while fewer than MaxCache entries exist: with
            // 99 cached it becomes the 100th entry, with 100 cached it stays out.
            if (result == null)
                result = new TelvarenBrush(color, null, __cache.Count < MaxCache);
            return result;
        }

        public static ITelvarenPatternBrush Get(ITelvarenImage pattern)
        {
            // A null pattern, or one whose buffer bounds have zero size, gives null instead of a
            // brush.
            if ((pattern == null) || pattern.BufferBounds.IsZeroSize)
                return null;

            ITelvarenPatternBrush result;
            lock (__cache)
                result = (ITelvarenPatternBrush)__cache.GetItem(patternHash(pattern));

            if (result == null)
                result = new TelvarenBrush(TelvarenColors.Empty, pattern, __cache.Count < MaxCache);
            return result;
        }

        public override bool Equals(object obj)
        {
            ITelvarenBrush b = obj as ITelvarenBrush;
            if (b == null)
                return false;

            // The colour and the pattern are both compared, so two pattern brushes (both with
            // the empty colour) compare equal only when their patterns are equal.
            TelvarenBrush tb = obj as TelvarenBrush;
            ITelvarenImage otherPattern = (tb == null) ? null : tb._pattern;
            return b.Color == Color && object.Equals(otherPattern, _pattern);
        }

        public override int GetHashCode()
        {
            // Pattern brushes hash by patternHash and colour brushes by Argb, which match the keys
            // the two Get methods look up.
            if (_pattern != null)
                return patternHash(_pattern);
            return _color.Argb;
        }

        public override string ToString()
        {
            return "Color=(" + ((_pattern == null) ? Color.ToString() : "Pattern") + ")";
        }

        public TelvarenColor Color
        {
            get { return _color; }
            private set { _color = value; }
        }

        public ITelvarenImage Pattern
        {
            get { return _pattern; }
            private set { _pattern = value; }
        }

        private static int patternHash(ITelvarenImage pattern)
        {
            int hash = (pattern == null) ? 0 : pattern.GetHashCode();
            // Keeps the low 24 bits of the image's hash and forces the top byte to 0x5a, so a hash
            // of 0x12345678 becomes 0x5a345678.
            return (hash & 0x00ffffff) | 0x5a000000;
        }
    }
}
