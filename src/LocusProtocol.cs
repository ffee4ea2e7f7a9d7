/// <summary>
/// Marks an object that can be moved along a locus (a path); Unit is one.
/// </summary>
public interface LocusProtocol
{
}
