/*
 * Extension methods that turn editing gestures on HMI elements into commands on the current
 * document's command queue, which each method looks up through the service locator at call time.
 * Most methods build one command and append it. Move and Resize first check the queue's current
 * command: if it is the same kind and IsSameReferences says it matches, they add the new delta
 * into that command's stored offset and execute only the new command instead of appending it. A
 * run of small drags or resizes on the same selection therefore stays as one queued command
 * holding the running total.
 */
using System.Windows;

using Microsoft.Win32;

using Cognex.ServiceLocator;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.HMI.Internal;


namespace Cognex.Designer.HMI.IDE.Commands
{
	public static class DevCommands
	{
		/// <summary>
		/// Appends an AddNewElementCommand at the given start position under the parent handle and
		/// returns its ElementName, which is read only after the command has been appended.
		/// </summary>
		public static string AddNewElement(Handle parentHandle, ComponentMetadata addin, double initialX, double initialY)
		{
			AddNewElementCommand command = new AddNewElementCommand(parentHandle, addin, initialX, initialY);
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(command);

			return command.ElementName;
		}

		public static void Move(this IElement[] elements, Point moveOffset)
		{
			// A null or empty selection queues nothing.
			if (elements == null || elements.Length < 1) { return; }

			// With no commands queued, there is nothing to merge into, so a fresh MoveCommand is
			// appended.
			if (Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.Commands.Length == 0)
			{
				Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveCommand(elements, moveOffset));
				return;
			}

			ICommand command = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.GetCurrentCommand();

			MoveCommand moveCommand;
			// Only a MoveCommand can absorb this move; any other current command means a new move
			// command is appended.
			if (command is MoveCommand)
			{
				moveCommand = (MoveCommand)command;
			}
			else
			{
				Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveCommand(elements, moveOffset));
				return;
			}

			MoveCommand newCommand = new MoveCommand(elements, moveOffset);
			// A different selection, as judged by IsSameReferences, starts a separate MoveCommand
			// instead of changing the existing one.
			if (!MoveCommand.IsSameReferences(newCommand, moveCommand))
			{
				Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveCommand(elements, moveOffset));
				return;
			}

			// Merging: a stored offset of (10,5) followed by a move of (3,-2) becomes (13,3). The
			// new command is executed to apply this step but is never appended, so the queue keeps
			// a single command holding the total.
			moveCommand.Offset = moveCommand.Offset + new Vector(moveOffset.X, moveOffset.Y);
			newCommand.Execute();
		}

		public static void Resize(this IElement[] elements, double leftOffset, double topOffset, double widthOffset, double heightOffset)
		{
			if (elements == null || elements.Length < 1) { return; }
			// The three trailing Bounds arguments are always zero here, and only left, top, width
			// and height are carried.
			Bounds bounds = new Bounds(leftOffset, topOffset, widthOffset, heightOffset, 0, 0, 0);

			if (Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.Commands.Length == 0)
			{
				Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new ResizeCommand(elements, bounds));
				return;
			}

			ICommand command = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.GetCurrentCommand();

			if (command is ResizeCommand)
			{
				ResizeCommand rc = (ResizeCommand)command;
				ResizeCommand resizeCommand = new ResizeCommand(elements, bounds);
				// As in Move, only a ResizeCommand whose IsSameReferences check passes is
				// extended; otherwise a new one is appended.
				if (!ResizeCommand.IsSameReferences(resizeCommand, rc))
				{
					Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new ResizeCommand(elements, bounds));
					return;
				}

				Bounds anchor = rc.Offset;
				double left = anchor.Left + leftOffset;
				anchor = rc.Offset;
				double top = anchor.Top + topOffset;
				anchor = rc.Offset;
				double width = anchor.Width + widthOffset;
				anchor = rc.Offset;
				double height = anchor.Height + heightOffset;
				// Each side is summed into the stored offset: width 20 and height 10 plus deltas 5
				// and -2 give width 25 and height 8.
				rc.Offset = new Bounds(left, top, width, height, 0, 0, 0);
				// The new command applies this step only and is not queued.
				resizeCommand.Execute();
			}
			else
			{
				Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new ResizeCommand(elements, bounds));
			}
		}

		public static IApplicationComponent[] ToComponents(this IElement[] components)
		{
			// Builds a new array typed as IApplicationComponent and copies the element references
			// into it.
			IApplicationComponent[] arr = new IApplicationComponent[components.Length];
			System.Array.Copy(components, arr, components.Length);
			return arr;
		}

		public static void EqualWidth(this IElement[] elements)
		{
			// The first element's width is the target for all the others, so at least two elements
			// are needed for the command to have any effect.
			if (elements == null || elements.Length < 2) { return; }
			double width = elements[0].Width;
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new EqualWidthCommand(elements, width));
		}

		public static void EqualSize(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2) { return; }
			// Width and height both come from the first element.
			Size size = new Size(elements[0].Width, elements[0].Height);
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new EqualSizeCommand(elements, size));
		}

		public static void EqualHeight(this IElement[] elements)
		{
			// As with the other equalising methods, the first element's height is the reference
			// value.
			if (elements == null || elements.Length < 2) { return; }

			double height = elements[0].Height;
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new EqualHeightCommand(elements, height));
		}

		public static void EqualHorizontalSpacing(this IElement[] elements)
		{
			// Spacing commands need at least two elements, because with fewer there is no gap to
			// measure.
			if (elements == null || elements.Length < 2) { return; }
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new EqualHorizSpacingCommand(elements));
		}

		public static void EqualVerticalSpacing(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2) { return; }
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new EqualVertSpacingCommand(elements));
		}

		public static void RemoveHorizontalSpacing(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2) { return; }
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new RemoveHorizSpacingCommand(elements));
		}

		public static void RemoveVerticalSpacing(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2) { return; }
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new RemoveVertSpacingCommand(elements));
		}

		public static void Rotate(this IElement[] elements, double rotation)
		{
			// Unlike the alignment commands, rotation works on a single element.
			if (elements == null || elements.Length < 1) { return; }
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new RotateCommand(elements, rotation));
		}
	}
}
