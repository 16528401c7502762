namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqContrast"]'/>
    public interface IAcqContrast : Cognex.Rbbt.IObject
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqContrast"]/methodgroup[@name="Properties" and @class="IAcqContrast"]/method[@name="Contrast"]/*' />
        double Contrast { get; set; }

    }
}
