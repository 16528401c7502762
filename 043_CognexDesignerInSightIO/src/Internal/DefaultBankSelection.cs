/*
 * Supplies the default bank choices for prioritized I/O as two shared static lists, one for inputs
 * and one for outputs.
 */
using System.Collections.Generic;
using Cognex.Designer.InSight.IO;

namespace Cognex.Designer.InSight.IO.Internal
{
    class DefaultBankSelection
    {
        /// <summary>
        /// Each list holds exactly one entry, bank 0 of its direction.
        /// </summary>
        internal static readonly List<PrioBankConstants> InputPrioBanks = new List<PrioBankConstants>() { PrioBankConstants.InputBank0 };
        internal static readonly List<PrioBankConstants> OutputPrioBanks = new List<PrioBankConstants>() { PrioBankConstants.OutputBank0 };

        public DefaultBankSelection()
        {
        }
    }
}
