/*
 * Holds the user data delivered by a login callback, filled from a Java user object by
 * ParseAndroidObj. The Java login_type string is reduced to an LGLoginType. Every other property
 * is copied from a Java field read by name.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
	/// <summary>
	/// 登录回调用户信息类
	/// </summary>
    public class LGUser
	{


		/// <summary>
		/// Strings the Java side reports in login_type; the first two both count as phone login.
		/// </summary>
		const string LoginTypeSms = "MOBILE_PHONE";
		const string LoginTypeAppClouldMobile = "APP_CLOUD_MOBILE";
		const string LoginTypeTT = "TOUTIAO_AUTH";
		const string LoginTypeDy = "DOUYIN_AUTH";
		const string LoginTypeVisitor = "GUEST";

		/// <summary>
		/// 授权 token
		/// </summary>
		public string Token { get; set; }

		/// <summary>
		/// 用户 open_id
		/// </summary>
		public string OpenID { set; get; }

		/// <summary>
		/// 登录方式
		/// </summary>
		public LGLoginType LoginType { set; get; }

		/// <summary>
		/// 昵称。
		/// </summary>
		public string NickName { set; get; }

		/// <summary>
		/// 用户头像。
		/// </summary>
		public string Avatar { set; get; }

		/// <summary>
		/// 是否登录成功
		/// </summary>
		public bool IsLogin { set; get; }

		/// <summary>
		///  用户手机号。
		/// </summary>
		public string Mobile { set; get; }

        /// <summary>
        /// 实名认证
        /// </summary>
        public bool isRealNameVerified { get; set; }


        /// <summary>
        /// 成年
        /// </summary>
        public bool isAdult { get; set; }



        /// <summary>
        /// Reads Java fields directly by name, so each string must match a field on the Java
        /// object. Properties are overwritten on each call and left untouched when the object is
        /// null.
        /// </summary>
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
		{

			if (androidJavaObject == null)
            {
				return;
            }

			Token = androidJavaObject.Get<string>("token");
			OpenID = androidJavaObject.Get<string>("open_id");
			var login_type = androidJavaObject.Get<string>("login_type");
			// Comparison ignores case, so "mobile_phone" matches too. Any value matching none of
			// the phone, LoginTypeDy or LoginTypeTT strings, including null and the GUEST string,
			// falls to the visitor branch.
			if (string.Equals(LoginTypeSms, login_type, StringComparison.CurrentCultureIgnoreCase)
			|| string.Equals(LoginTypeAppClouldMobile, login_type, StringComparison.CurrentCultureIgnoreCase))
			{
				LoginType = LGLoginType.LOGIN_TYPE_PHONE;
			}
			else if (string.Equals(LoginTypeDy, login_type, StringComparison.CurrentCultureIgnoreCase))
            {
				LoginType = LGLoginType.LOGIN_TYPE_DY;

			} else if (string.Equals(LoginTypeTT, login_type, StringComparison.CurrentCultureIgnoreCase))
            {
				LoginType = LGLoginType.LOGIN_TYPE_TT;
			}
            else
            {
				LoginType=LGLoginType.LOGIN_TYPE_VISITOR;//游客模式. 登录失败时login_type为null，兼容下失败状态
			}
			NickName = androidJavaObject.Get<string>("nick_name");
			Avatar = androidJavaObject.Get<string>("avatar");
			IsLogin = androidJavaObject.Get<bool>("mIsLogin");
			Mobile = androidJavaObject.Get<string>("mobile");
			isRealNameVerified = androidJavaObject.Get<bool>("is_identify_validated");
			isAdult = androidJavaObject.Get<bool>("is_adult");
		}
	}
}
