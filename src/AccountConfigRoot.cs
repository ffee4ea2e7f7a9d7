/*
 * Reads account configuration and builds an AccountSwitchConfig from the "switch" sub-dictionary,
 * which supplies the switch limit that AccountSwitchData checks.
 */
using System.Collections.Generic;

public class AccountConfigRoot : NSConfigObject
{
	public AccountSwitchConfig switchConfig { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		switchConfig = new AccountSwitchConfig();
		switchConfig.initialize(DictionaryConvert.dictionaryValue(parameters, "switch"));
	}
}
