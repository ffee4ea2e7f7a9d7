/*
 * Registers no types, so this package's items stay plain FairyGUI objects.
 */
namespace EducationBg1UI
{
	public class EducationBg1UIBinder
	{
		public static void BindAll()
		{
           

        }
	}
}
