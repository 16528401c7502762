/*
 * Two adapters implement interop edit interfaces and turn each Resize callback into a resize event
 * raised on the edit control given at construction, with that control as sender and fresh empty
 * event arguments.
 */
namespace Cognex.VisionPro.ImageProcessing
{
    public class CogImageAverageEditEventMulticaster : Cognex.VisionPro.Interop.__CogImageAverageEdit
    {
        private CogImageAverageEdit parent;

        public CogImageAverageEditEventMulticaster(CogImageAverageEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            System.EventArgs c = new System.EventArgs();
            // A null parent from the constructor makes this throw NullReferenceException, since
            // nothing checks it earlier.
            this.parent.RaiseOnResizeEvent(this.parent, c);
        }
    }

    public class CogIPMinMaxEditEventMulticaster : Cognex.VisionPro.Interop.__CogIPMinMaxEdit
    {
        private CogIPTwoImageMinMaxEdit parent;

        public CogIPMinMaxEditEventMulticaster(CogIPTwoImageMinMaxEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            System.EventArgs c = new System.EventArgs();
            // Handlers see the parent control as sender, not this adapter.
            this.parent.RaiseOnResizeEvent(this.parent, c);
        }
    }
}
