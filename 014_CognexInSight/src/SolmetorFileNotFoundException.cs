#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when a specified file is not found.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFileNotFoundException : SolmetorException
    {
        /// <summary>
		/// Construct a <see cref="SolmetorFileNotFoundException"/> instance.
		/// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileNotFoundException()
            : base(Cognex.InSight.Internal.Resources.Strings.FileNotFound())
        {
			// Every constructor uses 0x80040006, whether or not a filename was given.
			HResult = unchecked((int)0x80040006);
        }

        /// <summary>
		/// Construct a <see cref="SolmetorFileNotFoundException"/> instance with a specified filename.
		/// </summary>
        /// <param name="filename">The name of the file that was not found.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileNotFoundException(string filename)
            : base(ConstructMessage(filename))
        {
			// The message is built from the filename through ConstructMessage, so the same wording
			// is used as in the other filename overloads.
			HResult = unchecked((int)0x80040006);
        }

		/// <summary>
		/// Construct a <see cref="SolmetorFileNotFoundException"/> instance with a specified filename and network error message.
		/// </summary>
        /// <param name="filename">The name of the file that was not found.</param>
		/// <param name="networkErrorMessage">The underlying SSIM network error message.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorFileNotFoundException(string filename, string networkErrorMessage)
			: base(ConstructMessage(filename) + " (" + networkErrorMessage + ")")
		{
			// The network message is appended in parentheses; a null networkErrorMessage
			// concatenates as empty, giving "... ()".
			HResult = unchecked((int)0x80040006);
		}

        /// <summary>
        /// Construct the exception's base message.
        /// </summary>
        /// <param name="filename">The name of the file that was not found.</param>
        /// <returns>String containing message</returns>
        private static string ConstructMessage(string filename)
        {
            // A single point for the filename wording, shared by three constructors so they cannot
            // drift apart.
            return Cognex.InSight.Internal.Resources.Strings.FileNotFoundException(filename);
        }

        /// <summary>
		/// Construct a <see cref="SolmetorFileNotFoundException"/> instance with a specified filename and inner exception.
		/// </summary>
        /// <param name="filename">The name of the file that was not found.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileNotFoundException(string filename, System.Exception innerException)
            : base(ConstructMessage(filename), innerException)
        {
            // The filename is folded into the message only; it is not stored, so callers cannot
            // read it back separately.
            HResult = unchecked((int)0x80040006);
        }
	}//end class SolmetorFileNotFoundException
}//end namespace Cognex.InSight
