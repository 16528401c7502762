/*
 * Handler type for a cancelable tree node insert, which receives
 * TreeNodeCollectionInsertCancelEventArgs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public delegate void TreeNodeCollectionInsertCancelEventHandler(object sender, TreeNodeCollectionInsertCancelEventArgs e);
