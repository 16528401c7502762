namespace App.Collections
{
    partial class ObservableItemList
    {
        /// <summary>
        /// The obfuscator's start-up hook that the constructor calls (as stubs/ObfuscatorRuntime's hooks, it does nothing here).
        /// </summary>
        private static void AttachList(ObservableItemList instance)
        {
        }
    }
}
