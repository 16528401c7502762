/*
 * Declares two handler delegates, taking TreeViewExCancelEventArgs and TreeViewExEventArgs
 * respectively.
 */
namespace Cognex.Controls
{
    public delegate void TreeViewExCancelEventHandler(object sender, TreeViewExCancelEventArgs e);

    public delegate void TreeViewExEventHandler(object sender, TreeViewExEventArgs e);
}
