/*
 * Base class for every collectable action. The runner filters actions on Category, which defaults
 * to the enum's default value, and calls PerformAction with the shared responder. GetDirectory
 * joins a special folder path with a subpath without checking that it exists.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.SupportUtility.Framework
{
  public abstract class ActionToPerformBase
  {
    public virtual Category Category { get; }
    public abstract Task PerformAction(ActionsResponder responder);

    protected static DirectoryInfo GetDirectory(Environment.SpecialFolder folder, String subName)
    {
      return new DirectoryInfo(Path.Combine(Environment.GetFolderPath(folder), subName));
    }
  }
}
