namespace Cognex.InSight.Validation.BatchRun
{
    using System.ComponentModel;

    /// <summary>
    /// A row of the batch run dialog's job list: whether the job is included, its name, its folder and
    /// its status text. A changed value tells the bound grid.
    /// </summary>
    public class JobDataItem : INotifyPropertyChanged
    {
        private bool mInclude;
        private string mJob;
        private string mLocation;
        private string mStatus;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Include
        {
            get { return mInclude; }
            set { mInclude = value; OnPropertyChanged("Include"); }
        }

        public string Job
        {
            get { return mJob; }
            set { mJob = value; OnPropertyChanged("Job"); }
        }

        public string Location
        {
            get { return mLocation; }
            set { mLocation = value; OnPropertyChanged("Location"); }
        }

        public string Status
        {
            get { return mStatus; }
            set { mStatus = value; OnPropertyChanged("Status"); }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
