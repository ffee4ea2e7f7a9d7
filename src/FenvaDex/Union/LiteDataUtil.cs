/*
 * Wraps Unity PlayerPrefs for small persistent values: the language choice, a share openId and
 * per-mail read flags. Booleans are stored as integers through two private helpers.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 管理轻量数据，或者说你想大大咧咧的丢到Preferences的数据
    /// </summary>
    public static class LiteDataUtil
    {
        /// <summary>
        /// 获取语言类型
        /// </summary>
        public static LanguageType GetLanguageType()
        {
            // The stored int is cast back without a range check, so an int that matches no
            // LanguageType comes back as an undefined enum value; a missing key gives Chinese.
            return (LanguageType)PlayerPrefs.GetInt("language_key", (int)LanguageType.Chinese);
        }

        /// <summary>
        /// 设置语言类型
        /// </summary>
        /// <param name="languageType"></param>
        public static void SetLanguageType(LanguageType languageType)
        {
            PlayerPrefs.SetInt("language_key", (int)languageType);
        }

        /// <summary>
        /// 设置分享的openId
        /// </summary>
        public static void SetOpenId(string openId)
        {
            PlayerPrefs.SetString("key_open_id", openId);
        }

        /// <summary>
        /// 获取分享openId
        /// </summary>
        /// <returns></returns>
        public static string GetOpenId()
        {
            return PlayerPrefs.GetString("key_open_id", string.Empty);
        }

        /// <summary>
        /// 设置邮件为已阅读状态
        /// </summary>
        public static void SetMailHaveRead(int id)
        {
            // There is one key per mail id, e.g. id 42 uses key_mail_state_42, and a mail that was
            // never marked reads as unread.
            SetBool("key_mail_state_" + id, true);
        }

        /// <summary>
        /// 获取邮件是否已阅读
        /// </summary>
        public static bool IsReadMail(int id)
        {
            return GetBool("key_mail_state_" + id);
        }

        private static void SetBool(string key, bool result)
        {
            PlayerPrefs.SetInt(key, result ? 1 : 0);
        }

        private static bool GetBool(string key, bool defaultValue = false)
        {
            // Only a stored 1 counts as true; 0 or any other int reads false, and a missing key
            // uses defaultValue.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }
    }
}
