public interface IUpdateTimeObject
{
    /// <summary>
    /// Brings the object up to the given server time; true when it changed and should be saved.
    /// </summary>
    bool updateByNtpTime(int ntpTime);
}
