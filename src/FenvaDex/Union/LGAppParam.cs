/*
 * Supplies the SDK's ILGAppParam with app SSIDs and extra parameters; each call builds a new
 * dictionary holding one fixed key-value pair.
 */
using System;
using System.Collections.Generic;
using FenvaDex.Union;

namespace FenvaDex.Union
{
    class LGAppParam : ILGAppParam
    {
        public Dictionary<string, string> GetAppSSIDs()
        {
            Dictionary<String, string> ssids = new Dictionary<String, string>();
            ssids.Add("lg_param_ssid_key", "lg_param_value");
            return ssids;
        }

        public Dictionary<string, string> GetExtraParams()
        {
            Dictionary<String, string> extraParams = new Dictionary<String, string>();
            extraParams.Add("lg_param_exra_key", "lg_param_value");
            return extraParams;
        }
    }
}
