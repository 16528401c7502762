using System;
using System.Collections;
using System.Text;

namespace PELRIVO
{
    /// <summary>
    /// One license record as parsed from the tool's print output. Every field is the raw text
    /// string from that output.
    /// </summary>
    public class clcLicense
    {
        /*
         * ProdID contains a string representing the set of options the license activates.
         */
        private string mProdID;

        /*
         * Each license has an ActivationId matched to it.  The act_id is used for refreshes and repairs.
         */
        private string mActivattionId;

        /*
         * Fulfillment_id is a unique id matched to each license.  
         */
        private string mFulfillmentID;

        /*
         * Date represents the experation date of the license.
         */
        private string mDate;

        /*
         * Status is the state of the license.
         */
        private string mStatus;

        /*
         * fulfillment_type is what name of the license
         */
        private string mFulfillmentType;

        /*
         * Features are the decrypted product string for this fulfillment
         */
        private string mFeatures;



        /*
         * Gets and sets ProdID
         */
        public string ProdID
        {
            get
            {
                return mProdID;
            }
            set
            {
                mProdID = value;
            }
        }

        /*
         * Gets and sets ActivationId
         */
        public string ActivationId
        {
            get
            {
                return mActivattionId;
            }
            set
            {
                mActivattionId = value;
            }
        }

        /*
         * Gets and sets FulfillmentID
         */
        public string FulfillmentID
        {
            get
            {
                return mFulfillmentID;
            }
            set
            {
                mFulfillmentID = value;
            }
        }

        /*
         * Gets and sets Date
         */
        public string Date
        {
            get
            {
                return mDate;
            }
            set
            {
                mDate = value;
            }
        }

        /*
         * Gets and sets Status
         */
        public string Status
        {
            get
            {
                return mStatus;
            }
            set
            {
                mStatus = value;
            }
        }

        /*
         * Gets and sets FulfillmentType
         */
        public string FulfillmentType
        {
            get
            {
                return mFulfillmentType;
            }
            set
            {
                mFulfillmentType = value;
            }
        }

        /*
         * Gets and sets Features
         */
        public string Features
        {
            get
            {
                return mFeatures;
            }
            set
            {
                mFeatures = value;
            }
        }



        /*
         * Returns the important info for a license as a string.
         */
        public string GetDetails(bool CalledByToolIip)
        {
            StringBuilder details = new StringBuilder();
            details.AppendLine(Properties.Resources.clcExeProductName);
            details.Append("  ");
            details.Append(ProdID);
            details.AppendLine();

            details.AppendLine(Properties.Resources.clcExeActivationID);
            details.Append("  ");
            details.Append(ActivationId);
            details.AppendLine();

            details.Append(Properties.Resources.clcExeStatus);
            details.Append("  ");
            details.Append(Status);
            details.AppendLine();
            
            details.AppendLine(Properties.Resources.clcExeFulfillmentID);
            details.Append("  ");
            details.Append(FulfillmentID);
            details.AppendLine();

            details.AppendLine(Properties.Resources.clcExeFulfillmentType);
            details.Append("  ");
            details.Append(FulfillmentType);
            details.AppendLine();

            details.AppendLine(Properties.Resources.clcExeExpirationDate);
            details.Append("  ");
            details.Append(Date);
            details.AppendLine();

            details.AppendLine(Properties.Resources.clcExeTimeRemaining);
            details.Append("  ");
            details.Append(GetTimeRemaining());

            // In the tooltip form the feature bits are replaced by a right-click hint. Otherwise
            // the bits are listed, sorted, one per indented line.
            if (CalledByToolIip)
            {
                details.AppendLine();
                details.AppendLine();
                details.AppendLine(Properties.Resources.clcExeRightClick);
            }
            else
            {
                details.AppendLine();
                details.AppendLine(Properties.Resources.clcExeSecurityBitsEnabled);
                ArrayList bits = GetBits();
                bits.Sort();
                foreach (string bit in bits)
                {
                    details.Append("  ");
                    details.AppendLine(bit);
                } 
            }
            return details.ToString(); 

        }


        /*
         * Parses the feature string to retrieve the feature bits for this fulfillment.
         */
        public ArrayList GetBits()
        {
            ArrayList result = new ArrayList();
            if(mFeatures == null)
                return result;

            int index = 0;
            int getNameAt = 0;
            while (true)
            {
                // Each feature name is the word after "INCREMENT" and a single separator, ending
                // at the next space. For "INCREMENT abc 1.0" the skip of 10 lands on "abc" and
                // adds "abc".
                index = mFeatures.IndexOf("INCREMENT", index);
                if (index == -1)
                {
                    break;
                }
                index = index + 10;
                try
                {
                    // When no space follows, IndexOf returns -1 and the length goes negative, so
                    // Substring throws and the entry is skipped. Index still moved forward past
                    // "INCREMENT", so the loop ends.
                    getNameAt = mFeatures.IndexOf(" ", index) - index;
                    result.Add(mFeatures.Substring(index, getNameAt));
                    index = index + getNameAt;
                }
                catch
                {
                    // cr62812 we may have gotten the end of a license file, not requring it to continue
                }
            }

            return result;
        }

        /*
         * Returns the string GetTimeRemining, which indicates the time the license has left.  If 
         * GetTimeRemaining fails to compute the time left, it simply returns Date.
         */
        public string GetTimeRemaining()
        {
            try
            {
                // When Date does not parse, the catch returns the raw Date text unchanged.
                DateTime workingDate = DateTime.Parse(Date);
                long ticks = workingDate.Ticks - DateTime.Now.Ticks;
                string timeleft;
                if (ticks > 0)
                {
                    TimeSpan remainingSpan = new TimeSpan(workingDate.Ticks - DateTime.Now.Ticks);
                    // Only whole days and the hour part are shown. For example, 2 days and 5.9
                    // hours prints as 2 days and 5 hours, with the unit text taken from resources.
                    timeleft = remainingSpan.Days + Properties.Resources.clcExeDays + remainingSpan.Hours + Properties.Resources.clcExeHours;
                }
                else
                {
                    timeleft = Properties.Resources.clcExeTimesUp;
                }
                return timeleft;
            }
            catch
            {
                return Date;
            }
        }
    }
}
