namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqExposure"]'/>
    public interface IAcqExposure : Cognex.Rbbt.IObject
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqExposure"]/methodgroup[@name="Properties" and @class="IAcqExposure"]/method[@name="Exposure"]/*' />
        double Exposure { get; set; }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqExposure"]/methodgroup[@name="Properties" and @class="IAcqExposure"]/method[@name="MinExposure"]/*' />
        double MinExposure { get; }

    }
}
