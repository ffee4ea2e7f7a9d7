/*
 * Full-screen ad config whose constructor defaults the expected image size to 1080 by 1920.
 */
namespace FenvaDex.Union
{
    public class LGMediationFullScreenVideoAdDTO : LGMediationBaseConfigAdDTO
    {
        public LGMediationFullScreenVideoAdDTO()
        {
            expectedImageSize = new ExpectedImageSize(1080, 1920);
        }
    }
}
