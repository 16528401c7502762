namespace CompletionSync
{
    internal partial class ModelSyncService
    {
        /// <summary>
        /// The obfuscator's start-up hooks that the constructors call (as stubs/ObfuscatorRuntime's hooks, they do
        /// nothing here: partial methods without a body, so the compiler drops their calls).
        /// </summary>
        static partial void K9Ku2rhVRedHEtluiYb(object instance);

        static partial void AXmuH9HSAx8DYewnhWZ(object instance);
    }
}
