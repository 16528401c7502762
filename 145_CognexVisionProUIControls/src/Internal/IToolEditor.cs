/*
 * Describes a tool editor for listing: a category path as a string array, the expected tool Type,
 * a display name and an image.
 */
using System;
using System.Runtime.CompilerServices;
using MivaNix;
using System.Drawing;

namespace Cognex.VisionProUI.Controls.Internal;

public interface IToolEditor
{
	string[] CategoryPath
	{
		get;
	}

	Type ExpectedToolType
	{
		get;
	}

	string ToolDisplayName
	{
		get;
	}

	Image ToolImage
	{
		get;
	}
}
