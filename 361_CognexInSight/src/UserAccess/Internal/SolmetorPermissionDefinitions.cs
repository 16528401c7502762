using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// The permission identifiers that In-Sight and In-Sight Explorer check. Some are virtual: they exist only
    /// for classic (sensor) users, and a directory user holds them through the directory privilege they stand for.
    /// </summary>
    [ComVisible(false)]
    public static class SolmetorPermissionDefinitions
    {
        /// <summary>Every permission identifier, the directory privileges and the virtual ones.</summary>
        public static readonly string[] ArrayOfEveryPermission = new[] {
            "IS", "IS.CFG", "IS.CLASSICCFG", "IS.PROTECTEDCFG", "IS.IMAGE", "IS.SAVEIMAGE", "IS.MNT", "IS.FILE",
            "IS.OPENFILE", "IS.WRITEFILE", "IS.OPS", "IS.TRIGGER", "IS.PUTONLINE", "IS.JOB", "IS.OPENJOB",
            "IS.EDITJOB", "IS.CFGJOB", "IS.2AUTH", "IS.CSTMALL", "IS.SAVEALL", "IS.SAVE", "IS.SAVEJOBAS", "IS.JOBEDITOR",
            "ISE", "ISE.TESTRUN", "ISE.CFG", "ISE.CFGLAYOUT", "ISE.PROTECTEDCFG", "ISE.EXIT", "ISE.JOBEDITOR",
            "ISE.MNT", "ISE.BKUP", "ISE.OPS", "ISE.PROTECTEDOPS",
            NETWORKSERVER.Id };

        /// <summary>Each virtual permission and the directory privilege a directory user holds it through.</summary>
        private static readonly Dictionary<string, string> sVirtualPermissions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            { "IS.CLASSICCFG", "IS.CFG" }, { "IS.PROTECTEDCFG", "IS.CFG" }, { "IS.SAVEIMAGE", "IS.IMAGE" },
            { "IS.TRIGGER", "IS.OPS" }, { "IS.PUTONLINE", "IS.OPS" }, { "IS.JOBEDITOR", "IS.EDITJOB" },
            { "ISE.CFGLAYOUT", "ISE.CFG" }, { "ISE.PROTECTEDCFG", "ISE.CFG" }, { "ISE.PROTECTEDOPS", "ISE.OPS" },
            { "ISE.BKUP", "ISE.MNT" } };

        /// <summary>
        /// The directory privilege that a permission is checked against: a virtual permission becomes the privilege
        /// it stands for, and the network server's permissions are the directory server's (NETWORKSERVER.X is FENVAVEL.X).
        /// </summary>
        public static string CleanVirtualPermission(string permission)
        {
            if (string.IsNullOrEmpty(permission))
                return permission;
            string real;
            if (sVirtualPermissions.TryGetValue(permission, out real))
                return real;
            if (permission.StartsWith(NETWORKSERVER.Id, StringComparison.OrdinalIgnoreCase))
                return "FENVAVEL" + permission.Substring(NETWORKSERVER.Id.Length);
            return permission;
        }

        /// <summary>The permissions of the network (directory) server itself.</summary>
        public static class NETWORKSERVER
        {
            public const string Id = "NETWORKSERVER";

            /// <summary>Whether the user may change everything on the server.</summary>
            public static bool HasFullServerControl(ISolmetorConnectedUser user)
            {
                return user != null && user.HasModifyPermission(Id);
            }
        }
    }
}
