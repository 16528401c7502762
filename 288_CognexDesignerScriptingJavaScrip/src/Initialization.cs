/*
 * Registers the JavaScript reserved words in the shared ObjectRegister.ReservedWords collection
 * when Initialize is called. The constructor stores the injected system information, which
 * ReservedWordsList checks first. If that check reports the Break constant as supported, nothing
 * is added. Otherwise twenty-five keywords are appended in a fixed order, and Initialize returns
 * true.
 */
using QWhale.Syntax.Parsers;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Scripting.JavaScript
{
    /// <summary>
    /// Initialization of the JavaScript scripting library.
    /// </summary>
    internal class Initialization : IInitialization
    {
        /// <summary>
        /// Set once in the constructor and used only to decide whether the reserved words are
        /// registered.
        /// </summary>
        private readonly ISystemInformation systemInformation;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="sysInfo">system information</param>
        public Initialization(ISystemInformation sysInfo)
        {
            this.systemInformation = sysInfo;
        }

        /// <summary>
        /// Returns true on every path that finishes; an exception thrown during registration
        /// reaches the caller instead of producing false.
        /// </summary>
        public bool Initialize()
        {
            ReservedWordsList();

            return true;
        }

        private void ReservedWordsList()
        {
            // The Break constant is also used as a feature key, so either all twenty-five words
            // are added or none are.
            if (this.systemInformation.IsFeatureSupported(ReservedWordsConstants.Break))
            {
                return;
            }
            // ReservedWords is static and shared, so calling Initialize again on a system that
            // fails the check repeats every Add call.
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Break);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Do);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Instanceof);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Typeof);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Case);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Else);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.New);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Var);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Catch);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Finally);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Return);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Void);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Continue);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.For);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Default);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Switch);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Delete);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.While);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.With);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Function);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.If);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.In);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.This);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Throw);
            ObjectRegister.ReservedWords.Add(ReservedWordsConstants.Try);
        }
    }
}
