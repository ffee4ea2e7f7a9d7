/// <summary>
/// Holds one number of an attribute, read and written as int or double.
/// </summary>
public class NumberObject
{
    private double _value;

    public int calcFuncType { get; private set; }

    public void initialize(int calcFuncType)
    {
        this.calcFuncType = calcFuncType;
        _value = 0;
    }

    public int getInt()
    {
        return (int)_value;
    }

    public void setInt(int value)
    {
        _value = value;
    }

    public double getDouble()
    {
        return _value;
    }

    public void setDouble(double value)
    {
        _value = value;
    }
}
