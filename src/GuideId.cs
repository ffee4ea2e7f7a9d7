/**
 * auto generate don't modify manually.
 **/
public class GuideId
{

 	public const int GuideId1 = 1;
	public const int GuideId2 = 2;
	public const int GuideId3 = 3;
}
