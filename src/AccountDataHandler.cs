/*
 * Account module handler that saves the switch counter after each increment and rebuilds switch
 * state when new config parameters arrive.
 */
using System.Collections.Generic;

public class AccountDataHandler : SimpleDataHandler<AccountConfigRoot,AccountDataRoot,AccountDataHandler>
{
    public override string module
    {
        get
        {
            return "account";
        }
    }

    public void addSwitchCount()
    {

        this.dataRoot.addSwitchCount();
        // Saves right away, so the incremented count is written to the cache store before the
        // method returns.
        this.SaveCacheData();
    }
    public void updateByConfig(Dictionary<string, object> parameters)
    {
        if (parameters == null)
        {
            return;
        }
        this.configRoot.initialize(parameters);
        // Runs after configRoot.initialize so that reloadByData sees the new switchConfig; passing
        // the data's own toCacheData back in keeps current switch progress.
        this.dataRoot.switchData.reloadByData(this.dataRoot.switchData.toCacheData(), this.configRoot.switchConfig);
    }
	    
}
