namespace Cognex.Designer.Alarms
{
    /// <summary>
    /// The names the alarm service is registered and saved under.
    /// </summary>
    public static class Constants
    {
        public const string Alarms = "AlarmEventService";

        public const string AlarmsStatusFeatureCategory = Alarms;

        public const string CsvFileFilter = "CSV files (*.csv)|*.csv";
    }
}
