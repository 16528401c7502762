/*
 * Aligns the currently selected elements by putting an AlignCommand on the active document's
 * command queue. Each public method reads the multiple selection and quietly returns when it is
 * null or has fewer than two elements. Otherwise it gets the document manager from the service
 * locator and appends one command that carries the selection and a fixed alignment mode. The
 * methods share no state and need no call order.
 */
namespace Cognex.Designer.HMI.IDE.Actions
{
    using Cognex.Designer.Core;
    using Cognex.Designer.HMI;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.ServiceLocator;

    internal sealed class Align
    {
        /// <summary>
        /// The private constructor stops instances from being created, so callers use only the
        /// static methods.
        /// </summary>
        private Align()
        {
        }

        public static void AlignBottom()
        {
            IElement[] multiple = UIHelper.Selection.Multiple;
            if (multiple != null)
            {
                // Alignment needs at least two elements, so a single selected element returns
                // without queueing a command.
                if (multiple.Length < 2)
                {
                    return;
                }
                // The document is looked up on each call, so the command goes to whichever
                // document is current at that moment.
                CommandQueue queue = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue;
                // Array covariance reuses the same selection array as rectangles without copying
                // it.
                IRectangle[] rectangleArray = multiple;
                queue.AppendNewCommand(new AlignCommand(rectangleArray, AlignmentMode.Bottom));
            }
        }

        public static void AlignCenter()
        {
            IElement[] multiple = UIHelper.Selection.Multiple;
            if (multiple != null)
            {
                if (multiple.Length < 2)
                {
                    return;
                }
                CommandQueue queue = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue;
                IRectangle[] rectangleArray = multiple;
                // "Center" maps to the horizontal center, while AlignMiddle below uses the
                // vertical center.
                queue.AppendNewCommand(new AlignCommand(rectangleArray, AlignmentMode.HorizontalCenter));
            }
        }

        public static void AlignLeft()
        {
            IElement[] multiple = UIHelper.Selection.Multiple;
            if (multiple != null)
            {
                if (multiple.Length < 2)
                {
                    return;
                }
                CommandQueue queue = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue;
                IRectangle[] rectangleArray = multiple;
                queue.AppendNewCommand(new AlignCommand(rectangleArray, AlignmentMode.Left));
            }
        }

        public static void AlignMiddle()
        {
            IElement[] multiple = UIHelper.Selection.Multiple;
            if (multiple != null)
            {
                if (multiple.Length < 2)
                {
                    return;
                }
                CommandQueue queue = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue;
                IRectangle[] rectangleArray = multiple;
                queue.AppendNewCommand(new AlignCommand(rectangleArray, AlignmentMode.VerticalCenter));
            }
        }

        public static void AlignRight()
        {
            IElement[] multiple = UIHelper.Selection.Multiple;
            if (multiple != null)
            {
                if (multiple.Length < 2)
                {
                    return;
                }
                CommandQueue queue = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue;
                IRectangle[] rectangleArray = multiple;
                queue.AppendNewCommand(new AlignCommand(rectangleArray, AlignmentMode.Right));
            }
        }

        public static void AlignTop()
        {
            IElement[] multiple = UIHelper.Selection.Multiple;
            if (multiple != null)
            {
                if (multiple.Length < 2)
                {
                    return;
                }
                // This does the same steps as the other methods in one statement, and the cast is
                // the same array conversion.
                Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new AlignCommand((IRectangle[]) multiple, AlignmentMode.Top));
            }
        }
    }
}
