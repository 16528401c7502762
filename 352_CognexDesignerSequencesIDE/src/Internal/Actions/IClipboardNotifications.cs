/*
 * Callback pairs around clipboard work: before and after copying blocks, before and after cutting
 * blocks, before pasting project content, and after pasting with the resulting blocks.
 */
using Cognex.Designer.Core;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions;

public interface IClipboardNotifications
{
	void Copying(IEnumerable<IBlock> blocks);

	void Copied(IEnumerable<IBlock> blocks);

	void Cutting(IEnumerable<IBlock> blocks);

	void Cut(IEnumerable<IBlock> blocks);

	void Pasting(IEnumerable<ProjectContent> projectComponents);

	void Pasted(IEnumerable<IBlock> blocks);
}
