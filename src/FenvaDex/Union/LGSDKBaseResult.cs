/*
 * Base result holding an error number and message read from a Java result object; a null input
 * leaves them at 0 and null.
 */
using UnityEngine;
namespace FenvaDex.Union
{
    public class LGSDKBaseResult
    {
        public int Errno { get; set; }
        public string ErrMsg { get; set; }

        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            if (null == androidJavaObject)
            {
                return;
            }
            // Reads these through Java getter methods, whereas the subclasses read public Java
            // fields by name with Get.
            Errno = androidJavaObject.Call<int>("getErrNo");
            ErrMsg = androidJavaObject.Call<string>("getErrMsg");
        }
    }
}
