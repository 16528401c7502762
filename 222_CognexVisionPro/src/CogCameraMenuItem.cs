namespace Cognex.VisionPro
{
    using System.Windows.Forms;

    /// <summary>
    /// Represents a MenuItem whose click event will bind a camera to Frame Grabber.
    /// </summary>
    internal class CogCameraMenuItem: MenuItem
    {
        /// <summary>
        /// Kept apart from the menu text so a click handler can read maker and model without
        /// parsing "maker model".
        /// </summary>
        private readonly string _manufacturer;
        private readonly string _model;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manufacturer">Manufacturer</param>
        /// <param name="model">Model</param>
        public CogCameraMenuItem(string manufacturer, string model)
            : base(manufacturer + ' ' + model)
        {
            this._manufacturer = manufacturer;
            this._model = model;
        }

        /// <summary>
        /// Manufacturer
        /// </summary>
        public string Manufacturer { get{ return this._manufacturer; } }

        /// <summary>
        /// Model
        /// </summary>
        public string Model { get { return this._model; } }
    }
}
