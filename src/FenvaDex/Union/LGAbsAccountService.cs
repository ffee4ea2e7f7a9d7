using System;
namespace FenvaDex.Union
{
    /// <summary>
    /// Both callbacks are single static fields. Assigning with = replaces any earlier handler,
    /// while += adds to it.
    /// </summary>
    public abstract class LGAbsAccountService
    {
        /**
         * GLOBAL login Success Callback for Login Success and Auto login Success.
         * It might be trigger on background thread, don't access Unity object/API here.
         */
        public static Action<LGUser, LGApiLoginType> Login_Success_Callback;

        /**
         * GLOBAL login fail callback.
         * It might be trigger on background thread, don't access Unity object/API here.
         */
        public static Action<LGSDKBaseResult, LGApiLoginType> Login_Fail_Callback;

        public abstract void InitListener();
    }
}
