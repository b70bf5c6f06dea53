namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// 12-Lead data exception, with details of the data on which the
    /// exception was thrown
    /// </summary>
    internal class Data12Exception : LanmeBexException
    {
        /// <summary>
        /// The details string becomes the first parameter and is returned by DataDetails.
        /// </summary>
        public Data12Exception(string msg_fmt, string data_details)
           : base(msg_fmt, data_details) { }

        /// <summary>
        /// Returns the data which was being processed which caused the exception
        /// </summary>
        public string DataDetails
        {
            get
            {
                // Returns null when no parameters were kept or the first one is not a string.
                if (mParameters != null && mParameters.Length > 0)
                {
                    return mParameters[0] as string;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// ECG12 data exception, with details of the schema version of the
    /// data when the error occurred 
    /// </summary>
    internal class SchemaVersion12Exception : LanmeBexException
    {
        /// <summary>
        /// The schema version is kept as the first parameter for the SchemaVersion property.
        /// </summary>
        public SchemaVersion12Exception(string msg_fmt, string schema_version)
            : base(msg_fmt, schema_version) { }

        /// <summary>
        /// Returns the schema version of the data on which the exception was thrown
        /// </summary>
        public string SchemaVersion
        {
            get
            {
                if (mParameters != null && mParameters.Length > 0)
                {
                    return mParameters[0] as string;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
