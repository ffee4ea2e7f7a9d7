/*
 * Reads the config's "guide" list, after the base fields are set, into a list of strings; when the
 * key is missing or is not a list, the result stays empty rather than null.
 */
using System.Collections.Generic;

public class DialogueConfig : NSConfigObject
{
	/// <summary>
	/// Lines a character says at random.
	/// </summary>
	public List<string> guide { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		guide = new List<string>();
		List<object> list = DictionaryConvert.listValue(parameters, "guide");
		if (list != null)
		{
			foreach (object item in list)
			{
				guide.Add(ObjectConvert.toString(item));
			}
		}
	}
}
