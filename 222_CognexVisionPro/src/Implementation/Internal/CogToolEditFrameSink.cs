using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Ties a tool edit control's native edit frame to the managed control that hosts it: it holds
    /// the frame for as long as the control is attached to it, and Dispose (called when the control
    /// detaches its sinks) lets the frame go (the frame's wrapper is the control's too, so it is not released here).
    /// </summary>
    public class CogToolEditFrameSink : IDisposable
    {
        private object mEditFrame;
        private Control mOwner;

        public CogToolEditFrameSink(object editFrame, Control owner)
        {
            if (editFrame == null)
                throw new ArgumentNullException("editFrame");
            mEditFrame = editFrame;
            mOwner = owner;
        }

        public void Dispose()
        {
            mEditFrame = null;
            mOwner = null;
        }
    }
}
