/*
 * Holds the state the other TagWatchList part shares: the injected services, the drag effect
 * chosen on drag enter and the flag for registering events once.
 */
using Cognex.Designer.IDE.Internal.Services;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.IDE.ToolWindows.Internal;

/// <summary>
/// Interaction logic for TagWatchList.xaml.
/// </summary>
partial class TagWatchList
{
    private readonly WatchListService _watchListService;
    private readonly IWatchListPropertyProvider _watchListPropertyProvider;
    private DragDropEffects _dragDropEffects;
    private bool _eventsRegistered;
}
