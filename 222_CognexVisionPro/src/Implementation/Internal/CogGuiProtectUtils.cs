/*
 * Marks ICogTool objects as GUI-protected by storing an encoded copy of a string in each tool's
 * UserData under one fixed key, and removes that mark only when the same string is given back.
 * Protect and UnProtect both walk down into the sub-tools returned by CogUserTool.GetAllTools, so
 * a whole tool tree is marked or cleared from its root; Encode produces the stored bytes and
 * Compare checks them byte for byte.
 */
using System;
using System.Text;
using System.Threading;

namespace Cognex.VisionPro.Implementation.Internal
{
#pragma warning disable 1591

    public class CogGuiProtectUtils
    {
        /// <summary>
        /// Lays out a four-byte header whose first byte is 1, followed by the UTF-32 bytes of the
        /// string, then XORs every byte with the mask byte at index i modulo the mask length; for
        /// example "ab" gives 8 UTF-32 bytes and a 12-byte result.
        /// </summary>
        static byte[] Encode(string s)
        {
            byte[] encoded = Encoding.UTF32.GetBytes(s);
            byte[] final = new byte[encoded.Length+4];
            final[0] = 1; // we are using encoding Encoding.UTF32
            encoded.CopyTo(final, 4);
            for (int i=0; i<final.Length; ++i)
                final[i] ^= gMask[i%gMask.Length];
            return final;
        }

        static bool Compare(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;
            for (int i=0; i<a.Length; ++i)
                if (a[i]!=b[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Only the presence of the key counts and the stored bytes are not checked; any object
        /// that is not an ICogTool is reported as unprotected.
        /// </summary>
        public static bool IsProtected(object obj)
        {
            bool isProtected = false;
            ICogTool tool = obj as ICogTool;
            if (tool!=null)
            {
                CogDictionary d = tool.UserData;
                if (d.Contains(GuiAccessInfoKey))
                    isProtected = true;
            }
            return isProtected;
        }

        /// <summary>
        /// A tool that already carries the key, or a null or empty string, leaves this tool and its
        /// sub-tools untouched; otherwise every sub-tool gets the same encoding.
        /// </summary>
        public static void Protect(object obj, string str)
        {
            ICogTool tool = obj as ICogTool;
            if (tool!=null)
            {
                CogDictionary d = tool.UserData;
                if (!d.Contains(GuiAccessInfoKey) && !string.IsNullOrEmpty(str))
                {
                    d.Add(GuiAccessInfoKey, Encode(str));
                    foreach (ICogTool t in CogUserTool.GetAllTools(tool)??new ICogTool[0])
                        Protect(t, str);
                }
            }
        }
        public static void UnProtect(object obj, string str)
        {
            ICogTool tool = obj as ICogTool;
            if (tool!=null)
            {
                CogDictionary d = tool.UserData;
                if (d.Contains(GuiAccessInfoKey))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (Compare(d[GuiAccessInfoKey] as byte[], Encode(str)))
                            d.Remove(GuiAccessInfoKey);
                        else
                        {
                            // A wrong string costs a two-second pause under the wait cursor, and
                            // no sub-tool is visited.
                            using (new CogWaitCursor())
                            { Thread.Sleep(2000); }
                            return;
                        }
                    }
                    // Reached after a match, and also with a null or empty string, in which case
                    // this tool keeps its key while the walk still continues into its sub-tools.
                    foreach (ICogTool t in CogUserTool.GetAllTools(tool)??new ICogTool[0])
                        UnProtect(t, str);
                }
            }
        }

        static string GuiAccessInfoKey = "_guiAccessInfo";
        // placeholder mask
        static byte[] gMask = {
                         0, 0, 0, 0, 0, 0, 0, 0
        };
    }
}
