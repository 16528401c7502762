namespace UIDesignerLib.Functionality.Theming.ControlTemplates
{
    internal partial class SetterKeyFrame
    {
        /// <summary>
        /// The obfuscator's start-up hook that the constructor calls (as stubs/ObfuscatorRuntime's hooks, it does nothing here).
        /// </summary>
        private static void InitializeBase(SetterKeyFrame instance)
        {
        }
    }
}
