namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqBrightness"]'/>
    public interface IAcqBrightness : Cognex.Rbbt.IObject
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqBrightness"]/methodgroup[@name="Properties" and @class="IAcqBrightness"]/method[@name="Brightness"]/*' />
        double Brightness { get; set; }

    }
}
