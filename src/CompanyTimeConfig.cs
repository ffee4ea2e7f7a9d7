using System.Collections.Generic;

public class CompanyTimeConfig : NSConfigObject
{
	/// <summary>
	/// Seconds of play for one game day.
	/// </summary>
	public float day { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		day = parameters.floatValue("day");
	}
}
