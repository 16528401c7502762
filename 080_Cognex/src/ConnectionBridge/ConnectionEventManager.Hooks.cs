// The initialisation hooks that the obfuscator adds to ConnectionEventManager and its record
// class. As with the obfuscator runtime stand-in (stubs/ObfuscatorRuntime), they do nothing here:
// they are partial methods without a body, so the compiler drops their calls.
namespace ConnectionBridge {
    internal partial class ConnectionEventManager {
        static partial void InitializeManager(ConnectionEventManager manager);

        private partial class ConnectionRecord {
            static partial void InitializeRecord(ConnectionRecord record);
        }
    }
}
