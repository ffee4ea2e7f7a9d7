using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGGameReportHelper
    {
        private static AndroidJavaObject instance = new AndroidJavaObject("com.fenvadex.applog.GameReportHelper");

        /// <summary>
        /// 注册埋点
        /// </summary>
        /// <param name="method">标识通过什么方式进行注册, 并统一加上"_register"后缀，如"email_register", "phone_register"</param>
        /// <param name="isSuccess">是否注册成功</param>
        public static void OnEventRegister(string method, bool isSuccess)
        {
            instance.CallStatic("onEventRegister", method, isSuccess);
        }

        /// <summary>
        /// 登录埋点
        /// </summary>
        /// <param name="method">标识通过什么方式进行登录, 并统一加上”_login”后缀，如"email_login", "phone_login"</param>
        /// <param name="isSuccess">是否登录成功</param>
        public static void OnEventLogin(string method, bool isSuccess)
        {
            instance.CallStatic("onEventLogin", method, isSuccess);
        }

        /// <summary>
        /// 购买
        /// </summary>
        /// <param name="contentType">世界货币购买、礼包购买商品分类</param>
        /// <param name="contentName">商品名称，如通用设计基础定制模板</param>
        /// <param name="contentId">商品ID，必须和转化后的相匹配，如itemId_android_product</param>
        /// <param name="contentNumber">购买数量</param>
        /// <param name="paymentChannel">支付渠道，如微信支付，支付宝支付</param>
        /// <param name="currency">支付货币类型，如"CNY"</param>
        /// <param name="isSuccess">是否购买成功</param>
        /// <param name="currencyAmount">支付金额</param>
        public static void OnEventPurchase(string contentType, string contentName, string contentId, int contentNumber,
            string paymentChannel, string currency, bool isSuccess, int currencyAmount)
        {
            instance.CallStatic("onEventPurchase", contentType, contentName, contentId, contentNumber, paymentChannel,
                currency, isSuccess, currencyAmount);
        }


        /// <summary>
        /// 账号系统打点
        /// </summary>
        /// <param name="accountType">账号类型</param>
        /// <param name="isSuccess">能否正常进入</param>
        public static void OnEventAccessAccount(string accountType, bool isSuccess)
        {
            instance.CallStatic("onEventAccessAccount", accountType, isSuccess);
        }

        /// <summary>
        /// 任务事件
        /// </summary>
        /// <param name="questId">任务id</param>
        /// <param name="questType">任务类型</param>
        /// <param name="questName">任务名称</param>
        /// <param name="questNo">任务次数</param>
        /// <param name="isSuccess">是否成功</param>
        /// <param name="description">描述</param>
        public static void OnEventQuest(string questId, string questType, string questName, int questNo, bool isSuccess,
            string description)
        {
            instance.CallStatic("onEventQuest", questId, questType, questName, questNo, isSuccess, description);
        }

        /// <summary>
        /// 升级事件
        /// </summary>
        /// <param name="level">等级</param>
        public static void OnEventUpdateLevel(int level)
        {
            instance.CallStatic("onEventUpdateLevel", level);
        }

        /// <summary>
        /// 创建角色
        /// </summary>
        /// <param name="gameRoleId">角色id</param>
        public static void OnEventCreateGameRole(string gameRoleId)
        {
            instance.CallStatic("onEventCreateGameRole", gameRoleId);
        }

        /// <summary>
        /// 结算事件
        /// </summary>
        /// <param name="contentType">结算内容类型</param>
        /// <param name="contentName">结算名称</param>
        /// <param name="contentId">结算id</param>
        /// <param name="contentNumber">结算数量</param>
        /// <param name="isVirtualCurrency">是否虚拟货币</param>
        /// <param name="virtualCurrency">虚拟货币类型</param>
        /// <param name="currency">结算的货币类型</param>
        /// <param name="isSuccess">是否成功</param>
        /// <param name="currencyAmount">结算货币数量</param>
        public static void OnEventCheckOut(string contentType, string contentName, string contentId, int contentNumber,
            bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess, int currencyAmount)
        {
            instance.CallStatic("onEventCheckOut", contentType, contentName, contentId, contentNumber,
                isVirtualCurrency, virtualCurrency, currency, isSuccess, currencyAmount);
        }

        /// <summary>
        /// 收藏行为
        /// </summary>
        /// <param name="contentType">收藏内容类型</param>
        /// <param name="contentName">收藏名称</param>
        /// <param name="contentId">收藏ID</param>
        /// <param name="contentNumber">收藏数量</param>
        /// <param name="isSuccess">是否成功</param>
        public static void OnEventAddToFavorite(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess)
        {
            instance.CallStatic("onEventAddToFavorite", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        /// <summary>
        /// 进入支付渠道
        /// </summary>
        /// <param name="paymentChannel">支付渠道</param>
        /// <param name="isSuccess">是否成功</param>
        public static void OnEventAccessPaymentChannel(string paymentChannel, bool isSuccess)
        {
            instance.CallStatic("onEventAccessPaymentChannel", paymentChannel, isSuccess);
        }

        /// <summary>
        /// 添加购物车
        /// </summary>
        /// <param name="contentType">内容类型</param>
        /// <param name="contentName">名称</param>
        /// <param name="contentId">id</param>
        /// <param name="contentNumber">数量</param>
        /// <param name="isSuccess">是否成功</param>
        public static void OnEventAddCart(string contentType, string contentName, string contentId, int contentNumber,
            bool isSuccess)
        {
            instance.CallStatic("onEventAddCart", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="contentType">内容类型</param>
        /// <param name="contentName">名称</param>
        /// <param name="contentId">id</param>
        public static void OnEventViewContent(string contentType, string contentName, string contentId)
        {
            instance.CallStatic("onEventViewContent", contentType, contentName, contentId);
        }
    }

}
