using System.Reflection;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A method together with the arguments it is to be called with: what an edit control queues
    /// while its sync object is locked, and calls once the lock is released.
    /// </summary>
    public class CogMethodInfo
    {
        private readonly MethodInfo _method;
        private readonly object[] _arguments;

        public CogMethodInfo(MethodInfo method, object[] arguments)
        {
            _method = method ?? throw new System.ArgumentNullException(nameof(method));
            _arguments = arguments;
        }

        /// <summary>The arguments given with the method.</summary>
        public object[] GetArguments()
        {
            return _arguments;
        }

        /// <summary>Calls the method on target with arguments.</summary>
        public object Invoke(object target, object[] arguments)
        {
            return _method.Invoke(target, arguments);
        }
    }
}
