/*
 * Minimal property set shared by widgets: a Subject object, an Electric switch, a tooltip switch
 * with its text, and a Path string.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

public interface IWidgetBaseClass
{
	object Subject
	{
		get;
		set;
	}

	bool Electric
	{
		get;
		set;
	}

	bool ShowToolTips
	{
		get;
		set;
	}

	string Path
	{
		get;
		set;
	}

	string ToolTipText
	{
		get;
		set;
	}
}
