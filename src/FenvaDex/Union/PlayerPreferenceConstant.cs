/*
 * String constants used as keys; KeyMailState is the only one ending in an underscore.
 */
namespace FenvaDex.Union {
    public static class PlayerPreferenceConstant {
        public const string KeyLanguage = "language_key";
        public const string KeyOpenId = "key_open_id";
        public const string KeyMailState = "key_mail_state_";
    }
}
