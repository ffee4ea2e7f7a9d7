/*
 * Turns a JSON array of mails into a freshly built mail panel under the shared canvas. ShowMailUi
 * parses on the calling thread, then queues the Unity work on the main thread, where any open
 * panel is destroyed before a new one is built and filled. CloseMailUi is also hooked to the
 * panel's close button.
 */
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    public class MailUiManager : CommonCanvasScript<MailUiManager>
    {
        private GameObject _mailUiScript;
        
        public void ShowMailUi(string json)
        {
            // JsonUtility cannot parse a top-level array, so "[...]" is wrapped as {
            // "MailEntities": [...]} to match MailListWrapper.
            json = AdapterJson(json);
            var mailListWrapper = JsonUtility.FromJson<MailListWrapper>(json);
            UnitThreadUtil.QueueOnMainThread(() =>
            {
                // Destroying first guarantees GetLayoutScript builds a new panel instead of
                // appending rows to the old one.
                CloseMailUi();
                var mailUiScript = GetLayoutScript();
                if (mailUiScript != null)
                {
                    mailUiScript.MailListCloseListener += CloseMailUi;
                    mailUiScript.InitMailList(mailListWrapper.MailEntities);
                }
            }, 0f);
        }

        private MailUiScript GetLayoutScript()
        {
            if (_commonCanvasTransform == null)
            {
                Debug.LogError("_commonCanvasTransform is null...");
                return null;
            }

            // A new panel is created only after CloseMailUi has destroyed the previous one.
            if (_mailUiScript == null)
            {
                _mailUiScript = Instantiate(PrefabLoader.LoadMailUiPrefab(), _commonCanvasTransform);
            }
            
            return _mailUiScript == null ? null : _mailUiScript.GetComponent<MailUiScript>();
        }

        public void CloseMailUi()
        {
            if (_mailUiScript != null)
            {
                Destroy(_mailUiScript);
                _mailUiScript = null;
            }
        }

        private string AdapterJson(string json)
        {
            return "{ \"MailEntities\": " + json + "}";
        }
    }
}
