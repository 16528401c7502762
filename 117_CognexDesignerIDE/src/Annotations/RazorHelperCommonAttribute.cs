namespace Cognex.Designer.IDE.Annotations
{
    using System;

    /// <summary>
    /// This attribute can be applied to mark a method as a common razor helper and remove the noise
    /// of compile errors about it being inaccesable when in the intentionally inaccesable HelperResult
    /// types that are returned as helpers from Razor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RazorHelperCommonAttribute : Attribute
    {
    }
}
