/*
 * Pairs a file location with an apply-to-all callback for one screen, both fixed at construction
 * and exposed only through read-only getters.
 */
using Cognex.Telvaren.ComponentModel.Implementation;
using Microsoft.Win32;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenFileLocationScreenConfig
    {
        private readonly ApplyToAllCallBack _applyToAllCallBack;
        private readonly TelvarenFileLocation _fileLocation;

        /// <summary>
        /// Neither argument is checked, so a null is stored as given and returned unchanged by its
        /// property.
        /// </summary>
        public TelvarenFileLocationScreenConfig(ApplyToAllCallBack applyToAllCallBack, TelvarenFileLocation fileLocation)
        {
            _fileLocation = fileLocation;
            _applyToAllCallBack = applyToAllCallBack;
        }

        public TelvarenFileLocation FileLocation
        {
            get { return _fileLocation; }
        }

        public ApplyToAllCallBack ApplyToAllCallBack
        {
            get { return _applyToAllCallBack; }
        }
    }
}
