using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Specifies the parameters used when connecting to a sensor.
    /// </summary>
    public class TelvarenInSightConnectionParameters : TelvarenConnectionParameters
    {
        private bool _force;
        private TelvarenIspResultItem _IspResultItemFlags;
        /// <summary>
        /// Aggressive retries are on unless turned off.
        /// </summary>
        private bool _AggressiveResourceCounting = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">The url used to connect to a specific sensor.</param>
        /// <param name="user">The connection user's name.</param>
        /// <param name="password">The password for the connection user.</param>
        /// <param name="force">The initial value of <see cref="Force"/>.</param>
        public TelvarenInSightConnectionParameters(TelvarenUrl url, string user,
            string password, bool force)
            : base(url, user, password)
        {
            // Stored as given, and it can be changed later through Force.
            _force = force;
            // Without explicit flags, image, graphics, cell text, processed image, cell
            // expressions and short status are requested.
            _IspResultItemFlags = TelvarenIspResultItem.Image | TelvarenIspResultItem.Graphics|TelvarenIspResultItem.CellText|
                TelvarenIspResultItem.ProcessedImage|TelvarenIspResultItem.CellExpression|TelvarenIspResultItem.RqShortStatus;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">The url used to connect to a specific sensor.</param>
        /// <param name="user">The connection user's name.</param>
        /// <param name="password">The password for the connection user.</param>
        /// <param name="force">The initial value of <see cref="Force"/>.</param>
        /// <param name="resultItemFlags">The flags specifying the ISP result items to recieve.</param>
        public TelvarenInSightConnectionParameters(TelvarenUrl url, string user,
            string password, bool force, TelvarenIspResultItem resultItemFlags)
            : base(url, user, password)
        {
            _force = force;
            // The given flags replace the defaults entirely; items left out are not requested.
            _IspResultItemFlags = resultItemFlags;
        }

        /// <summary>
        /// Gets/sets the force flag used for the connection.
        /// </summary>
        public bool Force
        {
            get
            {
                return _force;
            }
            set
            {
                _force = value;
            }
        }

        /// <summary>
        /// Determines whether to perform aggressive retries when attempting to get control.
        /// </summary>
        /// <value>True (default): aggressive retries.</value>
        public bool AggressiveResourceCounting
        {
            get { return _AggressiveResourceCounting; }
            set { _AggressiveResourceCounting = value; }
        }

        /// <summary>
        /// Determines the result items to recieve from the ISP in normal operation.
        /// </summary>
        /// <value>flags enum.</value>
        public TelvarenIspResultItem IspResultItemsFlags
        {
            get { return _IspResultItemFlags; }
            set { _IspResultItemFlags = value; }
        }
    }
}
