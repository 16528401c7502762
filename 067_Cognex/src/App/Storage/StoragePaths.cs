using System;

namespace App.Storage
{
    /// <summary>
    /// Holds the per-user storage locations, all fixed once by the static constructor; every later
    /// read sees the same values for the life of the process.
    /// </summary>
    internal static class StoragePaths
    {
        public static readonly string SettingKey;

        public static readonly string BaseDirectory;

        public static readonly string DataFilePath;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static StoragePaths()
        {
            // CheckEnabled always returns true, so the startup call always runs, and always before
            // any field is assigned.
            if (CheckEnabled())
            {
                GaGE9laK7ZxRmmiKJN.StartupRunner.KTyEgpoz8IjKa();
            }

            SettingKey = (string)LookupString(148);
            // Path.Combine throws if any part is null, and a rooted later part discards the
            // earlier ones.
            BaseDirectory = (string)CombinePaths(GetSpecialFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Yvxckguy2Q9G3q37EA.U07d9HGPropZymCUnt.m2J6DZOxfj(220), Yvxckguy2Q9G3q37EA.U07d9HGPropZymCUnt.m2J6DZOxfj(236));
            // DataFilePath depends on BaseDirectory, so this line must stay after it.
            DataFilePath = System.IO.Path.Combine(BaseDirectory, Yvxckguy2Q9G3q37EA.U07d9HGPropZymCUnt.m2J6DZOxfj(274));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LookupString(int id)
        {
            return Yvxckguy2Q9G3q37EA.U07d9HGPropZymCUnt.m2J6DZOxfj(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(System.Environment.SpecialFolder folder)
        {
            return System.Environment.GetFolderPath(folder);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombinePaths(object first, object second, object third)
        {
            return System.IO.Path.Combine((string)first, (string)second, (string)third);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckEnabled()
        {
            // Constant result; callers' branches on it never change at runtime.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckDisabled()
        {
            return false;
        }
    }
}
