/*
 * Static helpers used when comparing vision tools and project documents. Last-run recording is
 * switched off on a tool and on every tool nested inside it, using reflection when the property's
 * enum type is not known. Strings are compared by their MD5 digests as lowercase hex. Protected
 * script definitions in JSON documents have their content replaced by placeholder text, and their
 * file names are collected. Tool blocks can then be checked against those names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Cognex.Designer.ProjectDiff.Properties;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Documents;
using Newtonsoft.Json.Linq;

namespace ToolGroupUtilities {
    /// <summary>
    /// Helpers used when comparing VisionPro tools and project documents
    /// </summary>
    internal abstract class ToolUtilities {
        /// <summary>
        /// Sets the LastRunRecordEnable property of a tool to None
        /// </summary>
        /// <param name="cogToolBase"></param>
        public static void DisableLastRunRecord(CogToolBase cogToolBase) {
            // User tools are set directly; other tools go through reflection because the enum type
            // of LastRunRecordEnable depends on the tool class.
            if (cogToolBase is CogUserTool) {
                ((CogUserTool) cogToolBase).LastRunRecordEnable = CogUserToolLastRunRecordConstants.None;
                return;
            }

            // GetProperty returns null for a type without a public LastRunRecordEnable, and this
            // line then throws NullReferenceException.
            MethodInfo setMethod = cogToolBase.GetType().GetProperty("LastRunRecordEnable").GetSetMethod();
            ParameterInfo[] parameters = setMethod.GetParameters();
            if (parameters.Length == 0)
                return;

            // The enum member named None is parsed from the setter's own parameter type;
            // Enum.Parse throws if that enum has no such member.
            setMethod.Invoke(cogToolBase, new object[] {
                Enum.Parse(parameters[0].ParameterType, "None")
            });
        }

        /// <summary>
        /// Converts string into md5 representation
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string GetMD5(string input, Encoding encode) {
            // The digest depends on the encoding as well as the text; its 16 bytes become 32 hex
            // characters.
            using (MD5 md5 = new MD5CryptoServiceProvider()) {
                byte[] bytes = encode.GetBytes(input);
                byte[] data = md5.ComputeHash(bytes);
                return GetHexString(data);
            }
        }

        /// <summary>
        /// Gets the last segment of a backslash separated path
        /// </summary>
        /// <param name="toolPath"></param>
        /// <returns></returns>
        public static string GetLastPathSegment(string toolPath) {
            // With no backslash, LastIndexOf gives -1, so the whole string is returned; "A\\B\\C"
            // gives "C".
            return toolPath.Substring(toolPath.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// Finds the protected scripts and replaces their content with a placeholder
        /// </summary>
        /// <param name="vppFiles"></param>
        /// <param name="protectedTools"></param>
        /// <returns></returns>
        public static List<Document> ProtectJsonSecrets(List<Document> vppFiles, out List<string> protectedTools) {
            // The names are collected locally across all documents and assigned to the out
            // parameter once at the end.
            List<string> tmpProtectedTools = new List<string>();
            foreach (Document vppCompareFile in vppFiles) {
                // Each document's Content must parse as a JSON object, or JObject.Parse throws.
                JObject toolDefJObj = JObject.Parse(vppCompareFile.Content);
                JToken scriptToolDefs = toolDefJObj["ScriptToolDefs"];

                if (scriptToolDefs != null) {
                    foreach (JToken scriptToolDef in scriptToolDefs) {
                        JToken scriptToolParams = scriptToolDef["ScriptToolParams"];
                        // Only definitions whose ScriptToolParams carry a non-empty MD5Secret
                        // count as protected.
                        if (scriptToolParams == null ||
                            scriptToolParams["MD5Secret"] == null ||
                            string.IsNullOrEmpty(scriptToolParams["MD5Secret"].ToString()))
                            continue;
                        
                        // The whole params object becomes one string made of three resource texts
                        // separated by spaces.
                        scriptToolDef["ScriptToolParams"] = Resources.Protected + " " + Resources.ContentHidden + " " +
                                                            Resources.UnprotectComponents;

                        // Nested definitions are replaced by a one-item array holding the
                        // Protected text.
                        if (scriptToolDef["ScriptToolDefs"] != null)
                            scriptToolDef["ScriptToolDefs"] = new JArray {
                                Resources.Protected
                            };

                        if (scriptToolDef["OriginalFileName"] != null)
                            tmpProtectedTools.Add(scriptToolDef["OriginalFileName"].ToString());
                    }

                    // Content is rewritten only for documents with ScriptToolDefs; the documents
                    // are changed in place, and the same list is returned.
                    vppCompareFile.Content = toolDefJObj.ToString();
                }
            }
            protectedTools = tmpProtectedTools;
            return vppFiles;
        }

        public static bool ContainsAnyToolBlock(List<CogToolBlock> toolblocks,
            List<string> protectedTools) {
            
            // This is a substring match: protected name "Calib" matches block "CalibBlock". An
            // empty list of blocks or names gives false.
            return toolblocks.Any(toolBlock => protectedTools.Any(toolBlock.Name.Contains));
        }

        /// <summary>
        /// Checks if the md5 hashes of two strings differ
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static bool HashDiffers(string first, string second, Encoding encode) {
            // Equal inputs under the same encoding always give equal digests, so a difference
            // means the strings differ.
            string firstMD5 = GetMD5(first, encode);
            string secondMD5 = GetMD5(second, encode);
            if (firstMD5 == null || secondMD5 == null)
                return true;
            return firstMD5 != secondMD5;
        }

        /// <summary>
        /// Disables the last run record of a tool and of all tools nested in it
        /// </summary>
        /// <param name="cogToolBase"></param>
        public static void DisableToolTree(CogToolBase cogToolBase)
        {
            DisableLastRunRecord(cogToolBase);
            // Groups are walked recursively; each item in Tools is cast to CogToolBase.
            if (cogToolBase is CogToolGroup)
                foreach (var tool in ((CogToolGroup) cogToolBase).Tools)
                    DisableToolTree((CogToolBase) tool);
        }

        private static string GetHexString(byte[] bt) {
            // The capacity is two characters per byte; the x2 format writes 0x0A as "0a".
            StringBuilder sb = new StringBuilder(bt.Length * 2);
            sb.Append("");
            foreach (byte t in bt) {
                sb.AppendFormat("{0:x2}", t);
            }
            sb.Append("");

            return sb.ToString();
        }
    }
}
