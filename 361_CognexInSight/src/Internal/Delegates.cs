/*
 * Declares a one-argument delegate whose result type parameter is listed first.
 */
using System;

namespace Cognex.InSight.Internal
{
    using System;

    /// <summary>
    /// Inside this namespace, Func&lt;,&gt; resolves to this delegate, not System.Func.
    /// </summary>
    public delegate TResult Func<TResult, TArg>(TArg arg);
}
