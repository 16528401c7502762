/*
 * Resolves a lowercase, dotted, versioned ProgID to a CLSID string by reading the registry.
 * ConvertToClassID validates the input, keeps the text before the first dot, and passes it to
 * NextKey. NextKey picks a candidate key, either from the current user's Explorer FileExts entry
 * or from two key lists defined in resources. ReadClassID then reads the default value of that
 * key's CLSID subkey under HKEY_CLASSES_ROOT. Both key lists are filled in the static constructor
 * before any lookup runs.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Cognex.Dependency.Properties;


namespace Cognex.Dependency
{
    /// <summary>
    /// 클래스 ID 및 ProgID 정보 참조: https://msdn.microsoft.com/en-us/library/windows/desktop/ms689853(v=vs.85).aspx
    /// </summary>
    internal static class FindClassID
    {
        /// <summary>
        /// Keys tried for any stem other than the resource ProgID; CheckKey also accepts them.
        /// </summary>
        private static readonly string[] START_KEYS;
        /// <summary>
        /// Keys tried when the stem equals the resource ProgID, ignoring case.
        /// </summary>
        private static readonly string[] FINISH_KEYS;


        #region STATIC-CONSTRUCTOR
        static FindClassID()
        {
            START_KEYS = new[] { Resources.CSLIB_FileFormat, Resources.CSLIB_Surface };
            FINISH_KEYS = new[] { Resources.CSLIB_FileFormat, Resources.CSLIB_SystemFileAssociations };
        }
        #endregion


        /// <summary>
        /// ProgID를 ClassID로 변환
        /// </summary>
        /// <param name="progID">ProgID 문자열</param>
        /// <exception cref="ArgumentNullException">매개 변수가 NULL인 경우 예외 발생</exception>
        /// <returns>패턴 위반 또는 트리 탐색 실패 시 NULL</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ConvertToClassID(string progID)
        {
            if (progID == null)
            { throw new ArgumentNullException(nameof(progID)); }
            else if (!IsMatch(progID))
            { throw new ArgumentException(Resources.CSLIB_Validate_IncorrectProgIDFormat); }

            // For "excel.sheet.12" the stem passed on is "excel". A null from either registry
            // lookup makes the whole call return null.
            return ReadClassID(NextKey(StyleFilterProgID(progID)))?.Replace(nameof(progID), progID);
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsMatch(string progID)
        {
            if (string.IsNullOrEmpty(progID))
            { return false; }

            // Only lowercase letters are accepted: "excel.sheet.12" matches, while
            // "Excel.Sheet.12" and "excel.12" do not.
            return Regex.Match(progID, @"^([a-z]{1,10}?\.[a-z]{1,10}?)\.[0-9]+$").Success;
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string ReadClassID(string key)
        {
            // OpenSubKey gives null for a missing key instead of throwing, so an unregistered
            // CLSID yields null.
            using (var subKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(string.Format("{0}\\CLSID", key)))
            { return subKey?.GetValue(null) as string; }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool FindProgID(string key)
        {
            using (var subKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(string.Format("{0}\\CLSID", key)))
            { return subKey != null; }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string NextKey(string progID)
        {
            string classVer = StyleFilterVersion(progID);

            // A FileExts ProgID that already names one of the known keys is used directly.
            if (CheckKey(classVer))
            { return classVer; }

            string[] keys = Resources.CSLIB_ProgID.Equals(progID, StringComparison.CurrentCultureIgnoreCase)
                ? FINISH_KEYS
                : START_KEYS;

            // The first listed key that has a CLSID subkey wins. If none has one, the FileExts
            // value is returned, even when it is null.
            return keys.FirstOrDefault(FindProgID) ?? classVer;
        }


        /// <summary>
        /// 첫 '.' 문자 앞부분을 소문자로 잘라냄
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string StyleFilterProgID(string progID)
        {
            if (!IsMatch(progID))
            { return null; }

            // IndexOf always finds a dot here because the pattern has just matched.
            return progID.Substring(0, progID.IndexOf(@".")).ToLower();
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static string StyleFilterVersion(string progID)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(string.Format(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\{0}", progID.ToLower())))
            {
                // Null when the FileExts key or its ProgID value is absent, or when the value is
                // not a string.
                return (key?.GetValue("ProgID")) as string;
            }
        }


        /// <summary>
        /// Union drops the key the two lists share, and membership uses case-sensitive ordinal
        /// string equality.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool CheckKey(string progID) => START_KEYS.Union(FINISH_KEYS).Contains(progID);
    }
}
