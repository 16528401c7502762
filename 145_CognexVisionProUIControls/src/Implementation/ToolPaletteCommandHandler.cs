/*
 * Handler type for palette commands, the type of IToolPaletteTool.ExecuteCommand.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public delegate void ToolPaletteCommandHandler(object sender, ToolPaletteCommandArgs e);
