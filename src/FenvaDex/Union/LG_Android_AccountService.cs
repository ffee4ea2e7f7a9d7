/*
 * Registers one global login callback with the Java SDK and turns its success and failure calls
 * into the static events of LGAbsAccountService. Both handlers post their work through
 * UnityDispatcher. Success parses the Java user into an LGUser, and failure reads error_code and
 * error_msg into an LGSDKBaseResult. The integer login API value is cast to LGApiLoginType without
 * any range check.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LG_Android_AccountService : LGAbsAccountService
    {
        public override void InitListener()
        {
            AndroidObjectFactory.LGSDK.CallStatic("setGlobalLoginCallback", new LoginGlobalCallback("com.ss.union.login.sdk.callback.LGGlobalLoginCallback"));
        }

        private sealed class LoginGlobalCallback : AndroidJavaProxy
        {
            public LoginGlobalCallback(string javaInterface) : base(javaInterface) { }

            public void onSuccess(AndroidJavaObject userObj, int apiLoginApi)// 登录成功
            {
                UnityDispatcher.PostTask(() =>
                {
                    LGUser user = new LGUser();
                    // The Java user object is read inside the posted task, not at the moment Java
                    // calls onSuccess.
                    user.ParseAndroidObj(userObj);
                    if (Login_Success_Callback != null)
                    {
                        Login_Success_Callback(user, (LGApiLoginType) apiLoginApi);
                    }
                });
            }

            public void onFail(AndroidJavaObject errorResult, int apiLoginApi)// 登录失败
            {
                UnityDispatcher.PostTask(() =>
                {
                    // A null error result raises the fail event with an empty result.
                    if (errorResult == null)
                    {
                        if (Login_Fail_Callback != null)
                        {
                            Login_Fail_Callback(new LGSDKBaseResult(), (LGApiLoginType) apiLoginApi);
                        }
                        return;
                    }

                    var error = new LGSDKBaseResult();
                    // These names must match the Java error object's fields; for example, an
                    // error_code of 5 becomes Errno 5.
                    error.Errno = errorResult.Get<int>("error_code");
                    error.ErrMsg = errorResult.Get<string>("error_msg");

                    if (Login_Fail_Callback != null)
                    {
                        Login_Fail_Callback(error, (LGApiLoginType) apiLoginApi);
                    }
                });
            }
        }
    }
}
