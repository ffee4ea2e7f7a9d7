/*
 * Holds three pairs of one-key login credentials. Each pair is set by a fluent setter that returns
 * this, so calls can chain, and any pair never set stays null.
 */
namespace FenvaDex.Union
{
    public class LGOneKeyLoginConfig
    {
        public string mCMAppId;
        public string mCMAppKey;
        public string mCTAppKey;
        public string mCTAppSecret;

        public string mCUAppKey;
        public string mCUAppSecret;

        /// <summary>
        /// The parameters share the field names, so "this." is required; without it each assignment
        /// would set the parameter to itself.
        /// </summary>
        public LGOneKeyLoginConfig setCMSetting(string mCMAppId, string mCMAppKey)
        {
            this.mCMAppId = mCMAppId;
            this.mCMAppKey = mCMAppKey;
            return this;
        }

        public LGOneKeyLoginConfig setCTSetting(string mCTAppKey, string mCTAppSecret)
        {
            this.mCTAppKey = mCTAppKey;
            this.mCTAppSecret = mCTAppSecret;
            return this;
        }

        public LGOneKeyLoginConfig setCUSetting(string mCUAppKey, string mCUAppSecret)
        {
            this.mCUAppKey = mCUAppKey;
            this.mCUAppSecret = mCUAppSecret;
            return this;
        }
    }
}
