namespace MivaNix.Framework.Implementation
{
    using System;
    using Cognex.Rbbt.Interop;
    using MivaNix.Framework.Implementation;

    /// <summary>
    /// Summary description for ScriptBase.
    /// </summary>
    public abstract class ScriptBase : ChangedEventShareableBase
    {
        #region Public Static Fields

        /// <summary>
        /// Sent when the source code has changed.
        /// </summary>
        public const Int64 SfSource = 0x01;

        /// <summary>
        /// Sent when the name has changed.
        /// </summary>
        public const Int64 SfName = 0x02;

        /// <summary>
        /// Sent after the script has compiled.
        /// </summary>
        public const Int64 SfCompiled = 0x04;

        /// <summary>
        /// Sent when any part of the compile results have changed.
        /// </summary>
        public const Int64 SfScriptCompileResult = 0x08;

        /// <summary>
        /// Sent when the build mode has changed.
        /// </summary>
        public const Int64 SfBuildMode = 0x10;
        #endregion Public Static Fields

        #region Public Properties

        /// <summary>
        /// Each derived script supplies the native handle; the hash and equality members below
        /// depend on it being null once disposed.
        /// </summary>
        public abstract override IInteropHandle Handle
        {
            get;
        }

        /// <summary>
        /// Setting this, Source or Name is reported to listeners through the matching Sf flag
        /// above: SfBuildMode, SfSource, SfName.
        /// </summary>
        public abstract ScriptBuildModeConstants BuildMode
        {
            get;
            set;
        }

        public abstract String Source
        {
            get;
            set;
        }

        public abstract ScriptLanguageConstants Language
        {
            get;
        }

        public abstract String Name
        {
            get;
            set;
        }

        public abstract bool Compiled
        {
            get;
        }

        /// <summary>
        /// Holds the outcome of the last compile; a change to any part of it is signalled with
        /// SfScriptCompileResult.
        /// </summary>
        public abstract ScriptCompileResult ScriptCompileResult
        {
            get;
        }

        #endregion Public Properties

        /// <summary>
        /// Completion is signalled with SfCompiled, and the Compiled property reflects the result.
        /// </summary>
        public abstract void Compile();

        /// <summary>
        /// Returns the hashcode for the handle to the underlying unmanaged <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/>
        /// object.
        /// </summary>
        /// <returns>An <see cref="System.Int32"/> containing hashcode generated for this instance.</returns>
        public override int GetHashCode()
        {
            // Goes through the abstract Handle, so a derived type that returns null after disposal
            // makes hashing throw.
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Compares a <see cref="System.Object"/> instance to this <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/> instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ScriptBase other) || other.Handle == null) {
                return false;
            }
            // Two script wrappers are equal when they wrap the same native address, so distinct
            // wrappers over one native script compare equal; a disposed other script is unequal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Determines whether the contents of the specified <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/> objects are equal.
        /// </summary>
        /// <param name="a">A <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/> instance.</param>
        /// <param name="b">A <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/> instance.</param>
        /// <returns><b>true</b> if both instances refer to the same unmanaged <b>Cognex::Vision::Framework::Implementation::ScriptBase</b>
        /// object, otherwise <b>false</b>.</returns>
        public static bool operator ==(ScriptBase a, ScriptBase b)
        {
            // The object casts keep the null checks from re-entering this operator.
            if ((object)a == null) {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the contents of the specified <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/> objects are not equal.
        /// </summary>
        /// <param name="a">A <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/> instance.</param>
        /// <param name="b">A <see cref="Cognex::Vision::Framework::Implementation::ScriptBase"/> instance.</param>
        /// <returns><b>true</b> if both instances do not refer to the same unmanaged <b>Cognex::Vision::Framework::Implementation::ScriptBase</b>
        /// object, otherwise <b>false</b>.</returns>
        public static bool operator !=(ScriptBase a, ScriptBase b)
        {
            return !(a == b);
        }
    }
}
