namespace MivaNix.Acquisition
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]'/>
    public interface IAcqCustomProperties : Cognex.Rbbt.IObject
    {
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]/methodgroup[@name="GetSet" and @class="IAcqCustomProperties"]/method[@name="CustomPropsAsString"]/*' />
        string CustomPropsAsString { get; set; }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]/methodgroup[@name="GetSet" and @class="IAcqCustomProperties"]/method[@name="GetCustomProps"]/*' />
        AcqCustomPropertyCollection GetCustomProps();

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqCustomProperties"]/methodgroup[@name="GetSet" and @class="IAcqCustomProperties"]/method[@name="SetCustomProps"]/*' />
        void SetCustomProps(AcqCustomPropertyCollection value);
    }
}
