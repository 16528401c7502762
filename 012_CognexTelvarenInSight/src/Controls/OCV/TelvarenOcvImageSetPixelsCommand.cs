using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Convenience command class for executing and undoing a collection of pixel set commands.
    /// </summary>
    public class TelvarenOcvImageSetPixelsCommand : ITelvarenOcvImageEditCommand
    {
        private readonly TelvarenOcvImageSetPixelHandler _setPixel;
        private readonly IEnumerable<TelvarenOcvImageEditPixel> _edits;
        private bool _executed;

        /// <summary>
        /// The edits sequence is kept, not copied, so it is enumerated again on every Do and Undo.
        /// </summary>
        public TelvarenOcvImageSetPixelsCommand(TelvarenOcvImageSetPixelHandler setPixel, IEnumerable<TelvarenOcvImageEditPixel> edits)
        {
            if (setPixel == null)
            {
                throw new ArgumentNullException("setPixel");
            }
            if (edits == null)
            {
                throw new ArgumentNullException("edits");
            }
            _setPixel = setPixel;
            _edits = edits;
            _executed = false;
        }

        public void Do()
        {
            // Guarded so repeated Do calls do not reapply the edits; Do and Undo must alternate to
            // have effect.
            if (!_executed)
            {
                foreach (TelvarenOcvImageEditPixel edit in _edits)
                {
                    _setPixel(edit.ImagePt, edit.NewColor);
                }
                _executed = true;
            }
        }

        public void Undo()
        {
            if (_executed)
            {
                // Restores previous colors in the reverse order the new colors were applied, which
                // matters if one point appears more than once.
                foreach (TelvarenOcvImageEditPixel edit in _edits.Reverse())
                {
                    _setPixel(edit.ImagePt, edit.PreviousColor);
                }
                _executed = false;
            }
        }
    }
}
