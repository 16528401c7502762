/*
 * Handler type for a tree node remove, which receives TreeNodeCollectionRemoveEventArgs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public delegate void TreeNodeCollectionRemoveEventHandler(object sender, TreeNodeCollectionRemoveEventArgs e);
