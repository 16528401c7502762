/*
 * A latch. The first Set raises Changed and the first Reset after it raises Resetted. Repeated
 * calls in the same state raise nothing.
 */
using Vision = MivaNix;
using System;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public class FieldingChangeObserver
    {
        private Vision.MiroDor.OCRFieldingMode _fieldingMode;

        public event EventHandler Changed;

        public event EventHandler Resetted;

        public bool Signalled
        {
            get;
            private set;
        }

        public void Set()
        {
            if( Signalled )
                return;
            Signalled = true;
            Changed?.Invoke( this, EventArgs.Empty );
        }

        public void Reset()
        {
            if( !Signalled )
                return;
            Signalled = false;
            Resetted?.Invoke( this, EventArgs.Empty );
        }
    }
}
