/*
 * Handler type for a tree node insert, which receives TreeNodeCollectionInsertEventArgs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public delegate void TreeNodeCollectionInsertEventHandler(object sender, TreeNodeCollectionInsertEventArgs e);
