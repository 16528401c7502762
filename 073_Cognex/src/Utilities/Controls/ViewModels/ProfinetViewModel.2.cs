/*
 * Edits PROFINET settings. Three bagged properties hold the user-data bypass flag and the
 * station-name options. StoreSettings writes them into an FfpSettings, and LoadSettings reads them
 * back and keeps a copy as the applied baseline. Every property change asks for validation, which
 * reports an invalid station name and decides whether a restart is needed by comparing against
 * that baseline.
 */
namespace Cognex.Utilities.Controls.ViewModels
{
    using Cognex.Utilities.Controls.ViewModels.Properties;
    using Cognex.Utilities.Sdk.InSightController;
    
    public class ProfinetViewModel : BaseFactoryProtocolViewModel
    {
        public ProfinetViewModel( FactoryProtocolsViewModel parent ) : base( parent, FfpType.PROFINET ) { }

        public bool EnableUserDataBypass { get => this.GetBaggedField<bool>( nameof( this.EnableUserDataBypass ) ); set => this.SetBaggedField( value, true, nameof( this.EnableUserDataBypass ) ); }

        public bool UseProfiStationName { get => this.GetBaggedField<bool>( nameof( this.UseProfiStationName ) ); set => this.SetBaggedField( value, true, nameof( this.UseProfiStationName ) ); }

        public string ProfiStationName { get => this.GetBaggedField<string>( nameof( this.ProfiStationName ) ); set => this.SetBaggedField( value, true, nameof( this.ProfiStationName ) ); }

        #region OnAfterPropertyChanged

        protected override void OnAfterPropertyChanged( string propertyName )
        {
            base.OnAfterPropertyChanged( propertyName );
            // Each change asks for revalidation, so the errors and the restart flag keep up with
            // edits.
            this.NotifyValidationNeeded();
        }

        #endregion

        public override void StoreSettings( FfpSettings settings )
        {
            settings.ProtocolType = FfpType.PROFINET;
            settings.EnableUserDataBypass = this.EnableUserDataBypass;
            settings.ProfinetSettings = new ProfinetSettings()
            {
                UseStationName = this.UseProfiStationName,
                StationName = string.IsNullOrWhiteSpace( this.ProfiStationName ) ? null : this.ProfiStationName
            };
        }

        public override void LoadSettings( FfpSettings settings )
        {
            this.EnableUserDataBypass = settings.EnableUserDataBypass;
            // When there is no PROFINET section, the station-name properties keep their current
            // values.
            if ( settings.ProfinetSettings != null )
            {
                this.UseProfiStationName = settings.ProfinetSettings.UseStationName;
                this.ProfiStationName = settings.ProfinetSettings.StationName;
            }
            // This copy becomes the baseline that ValidateProtocolProperties reads, so
            // LoadSettings must run before validation.
            this.AppliedSettings = settings.Copy();
        }

        protected override void ValidateProtocolProperties( FfpValidation ffpValidation )
        {
            if ( ffpValidation.InvalidStationName )
            {
                this.Errors.Add( nameof( this.ProfiStationName ), Resources.InvalidStationName );
            }
            // Overwrites any earlier RestartRequired value. For example, applied bypass false and
            // current bypass true gives a restart, while a station-name change alone does not.
            ffpValidation.RestartRequired = this.EnableUserDataBypass != this.AppliedSettings.EnableUserDataBypass ||
                this.AppliedSettings.ProtocolType != this.ProtocolType;
        }
    }
}
