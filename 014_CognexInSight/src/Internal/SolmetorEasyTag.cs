/*
 * Stores a free-text value and a flag color inside a SolmetorTag under the "EZT" key, and converts
 * between that stored form and a typed object. FromTag reads the key; when it still holds a
 * SolmetorTagReader, FromTag parses it through the reader constructor and writes the result back,
 * so later lookups return that object directly. ToTag stores an object as it is. When the object
 * is written out, Write emits only the values that differ from their defaults, and the reader
 * constructor leaves those defaults in place for any key that is absent.
 */
using System.Collections.Generic;
using Cognex.InSight.Sensor;
using System.Drawing;
using System;


// ReSharper disable once CheckNamespace
namespace Cognex.InSight.Internal
{
    /// <summary>
    /// This tag is used by EasyText to store the text. It has the tag "EZT".
    /// It stores the text as well as the flag color. The Text can be accessed via a string directly but also as an Array or List of strings. 
    /// It has as well a method to check if a tag is contained.
    /// The object is supposed to be owned as a value object.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorEasyTag : ISolmetorTagData, ICloneable
    {
        private const string TagKey = @"EZT";
        private const string TextKey = @"TXT";
        private const string FlagColorKey = @"FC";

        public static SolmetorEasyTag FromTag(SolmetorTag tag)
        {
            // The cast to object makes this a reference comparison, so any == overload on
            // SolmetorTag is not involved.
            if ((object)tag == null)
            {
                return null;
            }
            object data = tag[TagKey];
            if (data == null)
            {
                return null;
            }
            // An object that was already parsed is returned as it is, so every caller shares that
            // one instance rather than getting a copy.
            if (data is SolmetorEasyTag)
            {
                return (SolmetorEasyTag)data;
            }
            if (data is SolmetorTagReader)
            {
                var result = new SolmetorEasyTag((SolmetorTagReader)data);
                // Replacing the reader in the tag with the parsed object means the reader is
                // consumed only once; the next call for the same tag takes the branch above.
                tag[Resources.Strings.NL(TagKey)] = result;
                return result;
            }
            return null;
        }

        public static void ToTag(SolmetorTag tag, SolmetorEasyTag easyTag)
        {
            tag[Resources.Strings.NL(TagKey)] = easyTag;
        }

        private static readonly Color DefaultFlagColor = Color.Green;
        private string mText;
        /// <summary>
        /// When the FC key is absent on read, this default stays, which matches Write skipping the
        /// color whenever it equals the default.
        /// </summary>
        private Color mFlagColor = DefaultFlagColor;

        public SolmetorEasyTag() { }

        public SolmetorEasyTag(SolmetorEasyTag other)
        {
            mText = other.mText;
            mFlagColor = other.mFlagColor;
        }

        public SolmetorEasyTag(SolmetorTagReader reader)
        {
            string key;
            object data;
            // Next is called until it returns a null key, and keys other than TXT and FC are
            // ignored. A TXT value that is not a string becomes null through the as-cast, while an
            // FC value that is not a Color makes the cast throw.
            while ((key = reader.Next(out data)) != null)
            {
                switch (key)
                {
                    case TextKey:
                        Text = data as string;
                        break;
                    case FlagColorKey:
                        FlagColor = (Color)data;
                        break;
                }
            }
        }

        bool ISolmetorTagData.ShouldWrite
        {
            get
            {
                // The setter turns "" into null, so only non-empty text makes the tag report that
                // it should be written.
                return mText != null;
            }
        }

        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            if (mText != null)
            {
                writer.Write(Resources.Strings.NL(TextKey), mText);
            }
            if (mFlagColor != DefaultFlagColor)
            {
                writer.Write(Resources.Strings.NL(FlagColorKey), mFlagColor);
            }
        }


        public string Text
        {
            get { return mText; }
            set
            {
                // Mapping "" to null leaves a single form for "no text", which is the form
                // ShouldWrite, Write, GetArray and GetList all test for.
                if (value == "")
                {
                    value = null;
                }
                mText = value;
            }
        }

        public Color FlagColor
        {
            get { return mFlagColor; }
            set
            {
                mFlagColor = value;
            }
        }

        public string[] GetArray()
        {
            if (Text == null)
            {
                return new string[0];
            }
            // Each '\r' and each '\n' is a separator of its own, so "a\r\nb" yields {"a", "", "b"}
            // and a trailing newline yields a final empty entry.
            string[] result = Text.Split(new[] { '\r', '\n' });
            return result;
        }

        public List<string> GetList()
        {
            List<string> result = new List<string>();
            if (Text == null)
            {
                return result;
            }
            string[] array = Text.Split(new[] { '\r', '\n' });
            result.AddRange(array);
            return result;
        }

        public bool Contains(string tag)
        {
            // Matches whole lines only, with case-sensitive string equality; when Text is null the
            // list is empty and the result is false.
            List<string> array = GetList();
            return array.Contains(tag);
        }

        object ICloneable.Clone()
        {
            return new SolmetorEasyTag(this);
        }
    }
}
