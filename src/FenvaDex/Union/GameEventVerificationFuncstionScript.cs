/*
 * Runs one fixed sequence of SDK analytics calls when the custom event button is pressed, then
 * toasts that sending finished. The sequence logs device and user identifiers and sets a user id.
 * It then sends raw, internal and misc events with JSON payload strings, activates, sets header
 * info and fires each game report event with sample arguments.
 */
using FenvaDex.Union;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public class GameEventVerificationFuncstionScript : Singeton<GameEventVerificationFuncstionScript>, IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            // Any other id is ignored.
            if (itemNameId == ButtonIdConst.CUSTOM_EVENT_SENDING)
            {
                // The toast follows once the calls return; it carries no result from any
                // individual event.
                TestLogManager();
                ToastManager.Instance.ShowToast("事件发送完成");
            }
        }

        private void TestLogManager()
        {
            // Identifiers are read before SetUserUniqueID, so the logged user id is the value held
            // before this run sets a new one.
            Debug.Log("GetDid:" + LGLogManager.GetDid());
            Debug.Log("GetIid:" + LGLogManager.GetIid());
            Debug.Log("GetOpenUdid:" + LGLogManager.GetOpenUdid());
            Debug.Log("GetSsid:" + LGLogManager.GetSsid());
            Debug.Log("GetUdid:" + LGLogManager.GetUdid());
            Debug.Log("GetClientUdid:" + LGLogManager.GetClientUdid());
            Debug.Log("GetUserUniqueID:" + LGLogManager.GetUserUniqueID());

            LGLogManager.SetUserUniqueID("userid_12345");

            // The second argument is a JSON object written as an escaped string literal.
            LGLogManager.OnEventV3("event_key", "{\"key\":\"value\"}");

            LGLogManager.OnInternalEventV3("OnInternalEventV3_key", "{\"key\":\"value\"}"
                , "second_appid", "second_appname", "product_type");

            LGLogManager.OnMiscEvent("OnMiscEvent_type", "{\"key\":\"value\"}");

            LGLogManager.ManualActivate();

            // The header dictionary holds one entry; Add would throw on a repeated key.
            Dictionary<string, string> headerInfo = new Dictionary<string, string>();
            headerInfo.Add("headerkey_test", "headerValue_test");
            LGLogManager.SetHeaderInfo(headerInfo);

            LGGameReportHelper.OnEventRegister("wechat", true);
            LGGameReportHelper.OnEventLogin("wechat", true);
            LGGameReportHelper.OnEventPurchase("type1", "name1", "id1", 2, "channel1", "renminbi", true, 100);
            LGGameReportHelper.OnEventAccessAccount("wechat", true);
            LGGameReportHelper.OnEventQuest("quest1", "quest_type_1", "quest_name_1", 3, true, "quest description 1");
            LGGameReportHelper.OnEventUpdateLevel(3);
            LGGameReportHelper.OnEventCreateGameRole("game role 1");
            LGGameReportHelper.OnEventCheckOut("content type 1", "content_name 1", "content id 1", 100, true, "gold", "renminbi", true, 10000);
            LGGameReportHelper.OnEventAddToFavorite("content type 1", "content_name 1", "content id 1", 100, true);
            LGGameReportHelper.OnEventAccessPaymentChannel("channel 11", true);
            LGGameReportHelper.OnEventAddCart("content type 1", "content_name 1", "content id 1", 100, true);
            LGGameReportHelper.OnEventViewContent("content type 1", "content_name 1", "content id 1");
        }
    }
}
