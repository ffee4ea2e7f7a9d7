/*
 * A weighted min/max range whose value interpolates linearly by rate. For example, min 10 and max
 * 20 at rate 0.25 give 12.5.
 */
using System.Collections.Generic;

public class UnitBaseRangeConfig : NSWeightObject
{
    public double min { get; private set; }
    public double max { get; private set; }
    public double diff { get; private set; }
    public double value(float rate)
    {
        return diff * rate + min;
    }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        min = parameters.doubleValue("min");
        max = parameters.doubleValue("max");
        // diff is cached so value needs only one multiply and one add.
        diff = max - min;
    }

    public void initializeByData(double min, double max)
    {
        this.min = min;
        this.max = max;
        diff = this.max - this.min;
        // Ranges built from a single number get weight 10 through the inherited weight field.
        weight = 10;
    }
}
