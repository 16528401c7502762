using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an expression error occurs.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorExpressionException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorExpressionException"/> instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorExpressionException()
            : base(Cognex.InSight.Internal.Resources.Strings.ExpressionException())
        {
            // 0x8004000B is the fixed code for expression errors.
            HResult = unchecked((int)0x8004000B);
        }
        
        /// <summary>
        /// Construct a <see cref="SolmetorExpressionException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorExpressionException(string message)
            : base(message)
        {
            // The code does not depend on the message.
            HResult = unchecked((int)0x8004000B);
        }
        
        /// <summary>
        /// Construct a <see cref="SolmetorExpressionException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorExpressionException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            // The inner exception does not alter the code.
            HResult = unchecked((int)0x8004000B);
        }
    }//end class SolmetorExpressionException
}//end namespace Cognex.InSight
