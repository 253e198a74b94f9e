/*
 * Carries one user action into the usage log. CommonLibrary.WriteUsageLog reads every property,
 * encrypts each value and writes them together as one record. The properties only wrap their
 * fields, so nothing is checked or defaulted here. FeatureOptions may be null or empty, and in
 * that case an empty options string is logged.
 */
using System;
using System.Collections.Generic;

namespace Bralerio.Shared.VMGold.VMPLife
{
    /// <summary>
    /// Stores the usage log information
    /// </summary>
    public class UsageLogInfo
    {
        #region attributes

        /// <summary>
        /// Besides being logged under CustCode, this value is passed as the key when the other
        /// values of the same record are encrypted.
        /// </summary>
        private String _CustomerCode;
        private string _FeatureName;
        /// <summary>
        /// Only the seven UsageLogEvent values tested in WriteUsageLogDictionary produce a
        /// FeatureAction entry; any other value leaves that element out of the record.
        /// </summary>
        private UsageLogEvent _FeatureAction;
        /// <summary>
        /// Holds the quotation number and is logged under the QuotNumb element.
        /// </summary>
        private string _Premium;

        /// <summary>
        /// WriteUsageLogDictionary joins these into key:value pairs separated by ~ before
        /// encrypting them.
        /// </summary>
        private Dictionary<string, string> _FeatureOptions;

        #endregion attributes

        #region properties

        public string CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }

        public string FeatureName
        {
            get { return _FeatureName; }
            set { _FeatureName = value; }
        }

        /// <summary>
        /// Sets or gets the user action to be logged in the log file
        /// </summary>
        public UsageLogEvent FeatureAction
        {
            get { return _FeatureAction; }
            set { _FeatureAction = value; }
        }

        /// <summary>
        /// Contains the premoim or quotation numnber
        /// </summary>
        public String Premium
        {
            get { return _Premium; }
            set { _Premium = value; }
        }

        /// <summary>
        /// Sets or gets the collection of (selected) feature options where Key is the description and
        /// Value is the status.
        /// </summary>
        public Dictionary<string, string> FeatureOptions
        {
            get { return _FeatureOptions; }
            set { _FeatureOptions = value; }
        }

        #endregion properties
    }
}
