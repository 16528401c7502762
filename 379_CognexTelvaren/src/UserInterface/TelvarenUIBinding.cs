/*
 * Holds a binding path that converts to and from the text form {Binding Path=...}, plus a plain
 * settings object for table position and three scale values.
 */
using System;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenUIBinding
    {
        private string _path;
        internal const string BindingPrefix = "{Binding Path=";

        public TelvarenUIBinding(string path)
        {
            _path = path;
        }

        public override string ToString()
        {
            return BindingPrefix + _path + "}";
        }

        public override int GetHashCode()
        {
            return _path.GetHashCode();
        }

        /// <summary>
        /// Two bindings are equal when their paths are equal under string ==, which matches
        /// GetHashCode hashing the path alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            var binding = obj as TelvarenUIBinding;
            return (binding != null) && (binding._path == _path);
        }

        /// <summary>
        /// Inverse of ToString: "{Binding Path=Camera}" gives the path "Camera", taking the
        /// characters after the prefix and dropping the closing brace. Null input, or text lacking
        /// the prefix or the final brace, returns null.
        /// </summary>
        public static TelvarenUIBinding FromString(string str)
        {
            if (str != null)
            {
                if (str.StartsWith(BindingPrefix) && str.EndsWith("}"))
                {
                    return new TelvarenUIBinding(str.Substring(BindingPrefix.Length, str.Length - BindingPrefix.Length - 1));
                }
            }

            return null;
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
    }
    public class TelvarenTableConfiguration
    {
        public TelvarenRelativePosition TablePosition;
        public int TableScale;
        public int CellWidthScale;
        public int CellHeightScale;

        /// <summary>
        /// Uses the default position and sets all three scales to 100.
        /// </summary>
        public TelvarenTableConfiguration()
        {
            TablePosition = TelvarenRelativePosition.Default;
            TableScale = 100;
            CellWidthScale = 100;
            CellHeightScale = 100;
        }

        public TelvarenTableConfiguration(TelvarenRelativePosition pos, int scale, int wScale, int hScale)
        {
            TablePosition = pos;
            TableScale = scale;
            CellWidthScale = wScale;
            CellHeightScale = hScale;
        }
    }
}
