/*
 * Bundles an InSight connection's URL and credentials with a force flag, a resource-counting flag
 * that starts true, and the result item flags to request.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.InSight
{
    public class TelvarenInSightConnectionParameters : TelvarenConnectionParameters
    {
        private bool _force;
        private bool _AggressiveResourceCounting = true;
        private TelvarenIspResultItem _IspResultItemFlags;
        
        public TelvarenInSightConnectionParameters(TelvarenUrl url, string user, string password, bool force)
			: base(url, user, password)
		{
            this._force = force;
            // Without explicit flags, images, graphics, cell text, processed images, expressions
            // and short status are all requested.
            _IspResultItemFlags = TelvarenIspResultItem.Image | TelvarenIspResultItem.Graphics | TelvarenIspResultItem.CellText | 
                                  TelvarenIspResultItem.ProcessedImage | TelvarenIspResultItem.CellExpression | TelvarenIspResultItem.RqShortStatus;
		}
        
        public TelvarenInSightConnectionParameters(TelvarenUrl url, string user, string password, bool force, TelvarenIspResultItem resultItemFlags)
            : base(url, user, password)
        {
            this._force = force;
            this._IspResultItemFlags=resultItemFlags;
        }
        

		public bool Force
		{
			get { return _force; }
			set { _force = value; }
		}

        public bool AggressiveResourceCounting
        {
            get { return _AggressiveResourceCounting; }
            set { _AggressiveResourceCounting = value; }
        }

        public TelvarenIspResultItem IspResultItemsFlags
        {
            get { return _IspResultItemFlags; }
            set { _IspResultItemFlags = value; }
        }
    }
}
