/*
 * Lets a VisionProUpDown control whose value is kept in radians display either degrees or radians,
 * toggled by a command, with degrees as the starting mode. In degree mode the control gets a
 * shared converter and ValueScale 1. The converter multiplies by 180/π for display and by π/180 on
 * the way back. In radian mode the converter is removed and ValueScale becomes π/180. Assigning a
 * control applies the current mode to it.
 */
using System;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class DegRadControlViewModel : NotifyObject
    {
        /// <summary>
        /// Reciprocal factors: DegToRad is about 0.01745 and RadToDeg about 57.2958.
        /// </summary>
        private const double DegToRad = System.Math.PI / (180);
        private const double RadToDeg = 180 / System.Math.PI;

        private bool _isRad;
        private RelayCommand _switchDegRad;
        private VisionProUpDown _VisionProUpDownControl;
        /// <summary>
        /// One converter is shared by every instance; it has no fields, so sharing it carries no
        /// per-instance state.
        /// </summary>
        static DegRadControlViewModel()
        {
            mRadToDegConverter = new RadToDegConverter();
        }

        public VisionProUpDown VisionProUpDown
        {
            get { return _VisionProUpDownControl; }
            set
            {
                // Default to Degrees (aka _isRad == false at initialization)
                if (_VisionProUpDownControl != null)
                {
                    // Before a control is replaced, the outgoing one is partly reset: in degree
                    // mode its converter is cleared, and in radian mode its ValueScale goes back
                    // to 1.
                    if (!_isRad)
                    {
                        // Remove any old converter
                        _VisionProUpDownControl.ValueConverter = null;    
                    } 
                    else if (_VisionProUpDownControl != null)
                    {
                        // Default to 1:1 ratio of Radians presented to Radians internal
                        _VisionProUpDownControl.ValueScale = 1;
                    }
                }

                _VisionProUpDownControl = value;
                if (_VisionProUpDownControl != null)
                {
                    // Update new control to match choice of Deg/Rad for internal Radians
                    UpdateConverter();
                }
            }
        }

        public string DegRadCaption
        {
            get
            {
                return !_isRad ? Resources.RkDeg : Resources.RkRad;
            }
        }
        public RelayCommand SwitchDegRad
        {
            get
            {
                return _switchDegRad ??
                    (_switchDegRad = new RelayCommand(o =>
                    {
                        // The flag is flipped before UpdateConverter runs, so the control is
                        // configured for the new mode; only then is the caption announced.
                        _isRad = !_isRad;
                        UpdateConverter();
                        OnPropertyChanged("DegRadCaption");
                    }, null));
            }
        }

        // Setup VisionProUpDown control to handle Degrees and Radians display
        private void UpdateConverter()
        {
            // Use Converter for Deg
            if (_VisionProUpDownControl != null)
            {
                // With the converter set, a stored π/2 is shown as 90, and an entered 90 goes back
                // through ConvertFrom as π/2.
                _VisionProUpDownControl.ValueConverter = _isRad ? null : mRadToDegConverter;
            }
            // Adjust value scale for Rad
            if (_VisionProUpDownControl != null)
            {
                // Degree mode uses ValueScale 1; radian mode uses DegToRad, about 0.01745.
                _VisionProUpDownControl.ValueScale = _isRad ? DegToRad : 1;
            }
        }

        private static readonly IDoubleConverter mRadToDegConverter;

        /// <summary>
        /// ConvertTo and ConvertFrom are exact inverses, so a round trip returns the original value
        /// apart from floating-point rounding.
        /// </summary>
        private class RadToDegConverter : IDoubleConverter
        {
            public double ConvertTo(double radianValue)
            {
                return (radianValue * RadToDeg);
            }

            public double ConvertFrom(double degreeValue)
            {
                return (degreeValue * DegToRad);
            }
        }
    }
}
