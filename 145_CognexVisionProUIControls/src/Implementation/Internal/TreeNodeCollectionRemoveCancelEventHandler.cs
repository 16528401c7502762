/*
 * Handler type for a cancelable tree node remove, which receives
 * TreeNodeCollectionRemoveEventArgs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public delegate void TreeNodeCollectionRemoveCancelEventHandler(object sender, TreeNodeCollectionRemoveEventArgs e);
