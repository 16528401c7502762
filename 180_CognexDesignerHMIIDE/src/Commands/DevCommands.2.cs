/*
 * Wraps editing operations on groups of designer elements as command objects and appends them to
 * the current document's command queue, so each edit goes through that queue. The document manager
 * is resolved from the service locator on every call, and no state is kept between calls. Move and
 * Resize can fold a new edit into the queue's current command instead of appending one, which
 * keeps the history short during repeated small drags. Most methods quietly do nothing when the
 * element array is null or too small for the operation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.ServiceLocator;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.HMI.IDE.Commands
{
	public static class DevCommands
	{
		/// <summary>
		/// Builds the command, queues it and returns the element name that the command holds after
		/// it has been queued.
		/// </summary>
		public static string AddNewElement(Handle parentHandle, ComponentMetadata addin, double initialX, double initialY)
		{
			AddNewElementCommand addNewElementCommand = new AddNewElementCommand(parentHandle, addin, initialX, initialY);
			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(addNewElementCommand);
			return addNewElementCommand.ElementName;
		}

		public static void Move(this IElement[] elements, Point moveOffset)
		{
			if (elements == null || elements.Length == 0)
			{
				return;
			}

			// GetCurrentCommand is consulted only when the queue already holds commands, so an
			// empty history always appends a fresh command.
			if (Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.Commands.Length != 0)
			{
				// If the last executed command is a move command, combine it with the current
				// one to reduce history clutter
				if (((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.GetCurrentCommand() is MoveCommand lastMove)
				{
					MoveCommand newMove = new MoveCommand(elements, moveOffset);
					// Merging applies only when IsSameReferences matches the two commands, so a
					// move of a different element set starts a new history entry.
					if (CommandBase<Point>.IsSameReferences(newMove, lastMove))
					{
						// The stored command keeps the running total while only the new delta is
						// executed. For example, a stored offset of (5,0) followed by a move of
						// (3,2) stores (8,2) and shifts the elements by (3,2) once.
						lastMove.Offset = Point.Add(lastMove.Offset, new Vector(moveOffset.X, moveOffset.Y));
						newMove.Execute();
						return;
					}
				}

				// Otherwise start a new command
				((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(new MoveCommand(elements, moveOffset));
			}
			else
			{
				Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(new MoveCommand(elements, moveOffset));
			}
		}

		public static void Resize(this IElement[] elements, double leftOffset, double topOffset, double widthOffset, double heightOffset)
		{
			if (elements == null || elements.Length == 0)
			{
				return;
			}

			// The last three Bounds arguments are passed as zero, so only the four edge and size
			// deltas carry meaning.
			var newOffset = new Bounds(leftOffset, topOffset, widthOffset, heightOffset, 0, 0, 0); // an offset: no rotation

			if (Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.Commands.Length != 0)
			{
				// If the last executed command is a resize command, combine it with the current one to reduce history clutter
				if (((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.GetCurrentCommand() is ResizeCommand lastResize)
				{
					ResizeCommand newResize = new ResizeCommand(elements, newOffset);

					if (CommandBase<Bounds>.IsSameReferences(newResize, lastResize))
					{
						// Each of the four deltas is added to the stored offset, mirroring the
						// Move merge. Widening by 4 and then by 6 leaves a stored width offset of
						// 10, while only the 6 is executed now.
						lastResize.Offset = new Bounds(lastResize.Offset.Left + leftOffset,
									lastResize.Offset.Top + topOffset,
									lastResize.Offset.Width + widthOffset,
									lastResize.Offset.Height + heightOffset, 0, 0, 0);
						newResize.Execute();
						return;
					}
				}

				// Otherwise start a new command
				((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(new ResizeCommand(elements, newOffset));
			}
			else
			{
				((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(new ResizeCommand(elements, newOffset));
			}
		}

		/// <summary>
		/// Rotations are never merged, so every call adds its own history entry.
		/// </summary>
		public static void Rotate(this IElement[] elements, double rotation)
		{
			if (elements == null || elements.Length == 0)
			{
				return;
			}

			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(
				new RotateCommand(elements, rotation));
		}

		public static void EqualWidth(this IElement[] elements)
		{
			// At least two elements are required because the first element is the reference and
			// the rest are changed to match it.
			if (elements == null || elements.Length < 2)
			{
				return;
			}

			// The first element's current width is the target for all the others.
			double toWidth = elements[0].Width;

			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(
				new EqualWidthCommand(elements, toWidth));
		}

		public static void EqualHeight(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2)
			{
				return;
			}

			double toHeight = elements[0].Height;

			((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(
				new EqualHeightCommand(elements, toHeight));
		}

		/// <summary>
		/// The spacing commands receive only the elements and compute spacing from them, again
		/// needing at least two.
		/// </summary>
		public static void EqualHorizontalSpacing(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2)
			{
				return;
			}

			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(
				new EqualHorizSpacingCommand(elements));
		}

		public static void EqualVerticalSpacing(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2)
			{
				return;
			}

			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(
				new EqualVertSpacingCommand(elements));
		}

		public static void EqualSize(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2)
			{
				return;
			}

			// Both dimensions are taken from the first element, so EqualSize matches width and
			// height in a single command.
			var desiredSize = new Size(elements[0].Width, elements[0].Height);

			((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(
				new EqualSizeCommand(elements, desiredSize));
		}

		public static void RemoveHorizontalSpacing(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2)
			{
				return;
			}

			Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(
				new RemoveHorizSpacingCommand(elements));
		}

		public static void RemoveVerticalSpacing(this IElement[] elements)
		{
			if (elements == null || elements.Length < 2)
			{
				return;
			}

			((DocumentEditor)Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.AppendNewCommand(
				new RemoveVertSpacingCommand(elements));
		}

		/// <summary>
		/// No null check is made here, unlike the other methods, so a null array fails at the
		/// Length access.
		/// </summary>
		public static IApplicationComponent[] ToComponents(this IElement[] components)
		{
			var result = new IApplicationComponent[components.Length];
			// Array.Copy copies the element references into the new array and converts each one to
			// IApplicationComponent.
			Array.Copy(components, result, components.Length);
			return result;
		}
	}
}
