namespace Cognex.Designer.Scripting
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Provides information about a script compilation error.
    /// </summary>
    [DataContract(Name = "ScriptCompileError")]
    public class ScriptCompileError
    {
        #region Privates vars
        /// <summary>
        /// Only the properties carry DataMember, so they define the serialized shape, not these
        /// fields.
        /// </summary>
        private int columnNumber;
        private string errorText;
        private int lineNumber;
        #endregion Privates vars

        #region Public Properties

        /// <summary>
        /// Gets or sets the position in the line where the error occurs.
        /// </summary>
        [DataMember]
        public int ColumnNumber
        {
            get
            {
                return this.columnNumber;
            }

            set
            {
                this.columnNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the error text returned by the compiler.
        /// </summary>
        [DataMember]
        public string ErrorText
        {
            get
            {
                return this.errorText;
            }

            set
            {
                this.errorText = value;
            }
        }

        /// <summary>
        /// Gets or sets the line number in the script where the error occurs.
        /// </summary>
        [DataMember]
        public int LineNumber
        {
            get
            {
                return this.lineNumber;
            }

            set
            {
                this.lineNumber = value;
            }
        }
        #endregion Public Properties

        /// <summary>
        /// Determines whether the specified <see
        /// cref="ScriptCompileError"/> is equal to the current <see
        /// cref="ScriptCompileError"/>.
        /// </summary>
        /// <param name="obj">The <see cref="ScriptCompileError"/> to
        /// compare with the current <see cref="ScriptCompileError"/>.
        /// </param>
        /// <returns><b>True</b> if the specified <see
        /// cref="ScriptCompileError"/> is equal to the current <see
        /// cref="ScriptCompileError"/>; otherwise, <b>False</b>.</returns>
        public override bool Equals(object obj)
        {
            ScriptCompileError objToCompare = obj as ScriptCompileError;
            if (objToCompare == null)
            {
                return false;
            }

            // All three fields must match. The integers are compared before the text as cheaper
            // checks. The text uses ordinal string equality, so two null texts are equal.
            if (this.LineNumber != objToCompare.LineNumber)
            {
                return false;
            }

            if (this.ColumnNumber != objToCompare.ColumnNumber)
            {
                return false;
            }

            return this.ErrorText == objToCompare.ErrorText;
        }

        /// <summary>
        /// Gets a unique hash code to represent the instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // This follows the FNV-1 pattern: start from the offset basis and, for each field,
                // multiply by the prime 16777619 and then XOR. The unchecked block lets the
                // multiplication wrap and allows the constant above int.MaxValue to be cast to a
                // negative int.
                int hash = (int)2166136261;

                hash = (hash * 16777619) ^ this.LineNumber.GetHashCode();
                hash = (hash * 16777619) ^ this.ColumnNumber.GetHashCode();
                // A null text contributes 0. This keeps the hash consistent with Equals, which
                // treats two null texts as equal.
                hash = (hash * 16777619) ^ (this.ErrorText != null ? this.ErrorText.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
