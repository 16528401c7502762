/*
 * Copies serialized ProjectContent arrays to and from the Windows clipboard under format names
 * that start with "Designer_". Raw clipboard calls that fail with COMException are retried.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using System.Threading;

namespace Cognex.Designer.IDE.Internal
{
    public abstract class ClipboardHelper
    {
        public const string DefaultFormatPrefix = "Designer_";

        public static void SetClipboard(string format, params ProjectContent[] contents)
        {
            format = DefaultFormatPrefix + format;

            var content = ObjectSerialization.Serialize(contents);

            SetData(format, content);
        }

        public static ProjectContent[] GetClipboard(string format)
        {
            format = DefaultFormatPrefix + format;

            // Returns null rather than throwing when the format is absent, when the stored data is
            // null or when deserialization yields null.
            if (!Clipboard.ContainsData(format))
            {
                return null;
            }

            var data = GetData(format);

            if (data == null)
            {
                return null;
            }

            // SetClipboard stores the serializer's output, and it is read back here through
            // ToString.
            var result = ObjectSerialization.Deserialize<ProjectContent[]>(data.ToString());

            if (result == null)
            {
                return null;
            }

            return result;
        }


        public static bool ContainsData(string format)
        {
            format = "Designer_" + format;

            return Clipboard.ContainsData(format);
        }

        public static object GetData(string format)
        {
            // The condition tests i and then increments it, so the body runs with i equal to 1, 2
            // and 3. That gives up to three attempts, 50 ms apart, and the third failure is
            // rethrown to the caller.
            for (int i = 0; i++ < 3;)
            {
                try
                {
                    return Clipboard.GetData(format);
                }
                catch (COMException e)
                {
                    if (i == 3)
                    {
                        throw e;
                    }

                    Thread.Sleep(50);
                }
            }

            throw new Exception("Never get here");
        }

        public static void SetData(string format, object data)
        {
            // Uses the same three-attempt retry as GetData.
            for (int i = 0; i++ < 3;)
            {
                try
                {
                    Clipboard.SetData(format, data);

                    return;
                }
                catch (COMException e)
                {
                    if (i == 3)
                    {
                        throw e;
                    }

                    Thread.Sleep(50);
                }
            }

            throw new Exception("Never get here");
        }
    }
}
