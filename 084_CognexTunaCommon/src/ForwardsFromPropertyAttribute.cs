using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// This attribute allows specfiying a remote node value that should be used for a local property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ForwardsFromPropertyAttribute : Attribute
    {
        private string _notifierName;
        private string _src;
        private string _dst;
        /// <summary>
        /// This is kept separate from _notifierName because the provider ID is what the interface
        /// and server side use to find the node.
        /// </summary>
        private string _notifierProviderId;

        /// <summary>
        /// Designates that a property in the derived model class 
        /// </summary>
        /// <param name="notifierName">the name of the local property to bind to</param>
        /// <param name="notifierProviderId">the node name</param>
        /// <param name="src">the property to pull from the remote node</param>
        public ForwardsFromPropertyAttribute(string notifierProviderId, string notifierName, string src, [CallerMemberName] string dst = null)
        {
            _notifierName = notifierName;
            _src = src;
            _dst = dst;
            _notifierProviderId = notifierProviderId;
        }

        public string GetNotifierName()
        {
            return _notifierName;
        }

        public string GetSrc()
        {
            return _src;
        }

        /// <summary>
        /// Null is possible only if dst was passed as null explicitly.
        /// </summary>
        public string GetDst()
        {
            return _dst;
        }

        /// <summary>
        /// This is the ID that is consumed by the interface and serverside manager, NOT the NotifierService name!
        /// </summary>
        /// <returns></returns>
        public string GetNotifierProviderId()
        {
            return _notifierProviderId;
        }
    }
}
