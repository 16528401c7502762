namespace Cognex.Telvaren.InSight.Controls.OCV
{
    using System.Collections.Generic;
    using Cognex.Telvaren.View.Implementation;

    /// <summary>
    /// One row of views of a <see cref="TelvarenOcvGridTable"/>.
    /// </summary>
    internal class TelvarenOcvGridRow : List<TelvarenView>
    {
    }
}
