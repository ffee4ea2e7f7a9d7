/*
 * Binds each settings control to the store behind it. The language pick saves the language, sets
 * the font, switches the module language and reloads the game. The music and sound buttons flip
 * the saved switch and the mute state together. An edited name is saved into the user data cache.
 * The support button dispatches the customer-service function, and the restore and
 * cancel-subscription buttons both go through askPayment.
 */
using FairyGUI;
using FenvaDex.Union;

/// Settings: the game's language, the music and sound switches, the player's name, support and purchases.
public class SettingWindow : PopupWindow<SettingUI.SettingMainNode>
{
    BaseUISource _uiSource;

    public SettingWindow()
    {
        _uiSource = new BaseUISource(true, new string[] { "SettingUI" });
        AddUISource(_uiSource);
        this.PackageName = "SettingUI";
        this.ResourceName = "SettingMainNode";
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        SettingUI.SettingNode node = mainNode.adapterNode.mainNode;
        // Items and values come from the same list, so the picked value is the language string
        // itself.
        node.languageBtn.items = LanguageUtils.LanguageList.ToArray();
        node.languageBtn.values = LanguageUtils.LanguageList.ToArray();
        // The change handler is added only after this, so setting the starting value is not
        // handled as a change.
        node.languageBtn.value = LanguageUtils.GetCurrentLanguage();
        node.languageBtn.onChanged.Add(languageChangedEvent);
        node.musicBtn.onClick.Add(musicBtnEvent);
        node.soundBtn.onClick.Add(soundBtnEvent);
        node.userNameNode.userNameLabel.text = DataHandler<UserBaseDataHandler>.Instance.dataRoot.showName;
        node.userNameNode.userNameLabel.onChanged.Add(userNameChangedEvent);
        node.supportBtn.onClick.Add(() => Singeton<FeedbackSystemFunctionScript>.Instance.FunctionDispatch(ButtonIdConst.CUSTOMER_SYSTEM));
        node.restireBtn.onClick.Add(() => askPayment(ShopProductId.RemoveAds, "没有可恢复的购买"));
        node.cancelSubscriptionBtn.onClick.Add(() => askPayment(ShopProductId.Subscription, "没有订阅"));
        // Brings the switch icons in line with the saved settings when the window opens.
        reloadSwitch();
    }

    void reloadSwitch()
    {
        SettingUI.SettingNode node = mainNode.adapterNode.mainNode;
        // A visible icon means the switch is on.
        node.musicBtn.getIcon.visible = SoundManager.getMusicSwitchSetting();
        node.soundBtn.getIcon.visible = SoundManager.getSFXSwitchSetting();
    }

    void languageChangedEvent()
    {
        // The language is saved, the font set and the module language changed before the reload,
        // so the reloaded game starts in the new language.
        string language = mainNode.adapterNode.mainNode.languageBtn.value;
        LanguageUtils.SetCurrentLanguage(language);
        SingletonData<SettingManager>.Instance.SetDefaultFont(language);
        ConfigHandler<ModuleManager>.Instance.ChangeLanguage();
        // The loading scene loads the strings of the new language, then the hub shows in it.
        Global.Instance.ReloadGame(true);
    }

    void userNameChangedEvent()
    {
        SettingUI.UserNameNode node = mainNode.adapterNode.mainNode.userNameNode;
        string name = node.userNameLabel.text;
        // An empty name shows a tip and saves nothing, so the stored name keeps its old value
        // while the label stays empty.
        if (string.IsNullOrEmpty(name))
        {
            node.tipsLabel.text = LocalizedUtils.StringForKey("名字不能为空");
            return;
        }
        node.tipsLabel.text = string.Empty;
        // The name is updated in the data root and then written to the cache at once.
        DataHandler<UserBaseDataHandler>.Instance.dataRoot.updateShowName(name);
        DataHandler<UserBaseDataHandler>.Instance.SaveCacheData();
    }

    /// Asks the SDK's payment side about the product (its price in fen). Its answer marks nothing bought: the player
    /// is told there is none, with what the SDK answered.
    void askPayment(int productId, string noneKey)
    {
        ShopProductConfig config = DataHandler<ShopDataHandler>.Instance.GetConfigData(productId);
        // The price is multiplied by 100, so a price of 6 is sent as 600; a product with no config
        // is sent as 0.
        LightGameSDK.QueryPaySupport(config == null ? 0 : (long)(config.Price * 100), new PaymentAnswer(noneKey));
    }

    class PaymentAnswer : ILGPaySupportCallback
    {
        readonly string _noneKey;

        public PaymentAnswer(string noneKey)
        {
            _noneKey = noneKey;
        }

        public void OnResponse(int error_code, string error_msg)
        {
            // Every response, whatever its code, shows the product's notice followed by the SDK's
            // code and message.
            Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.StringForKey(_noneKey) + "\ncode = " + error_code + " error=" + error_msg);
        }
    }

    void musicBtnEvent()
    {
        // The saved switch and the mute state are flipped together, mute being the opposite of on,
        // and the icons are then refreshed.
        bool on = !SoundManager.getMusicSwitchSetting();
        SoundManager.setMusicSwitchSetting(on);
        SoundManager.setMusicMuted(!on);
        reloadSwitch();
    }

    void soundBtnEvent()
    {
        bool on = !SoundManager.getSFXSwitchSetting();
        SoundManager.setSFXSwitchSetting(on);
        SoundManager.setSFXMuted(!on);
        reloadSwitch();
    }
}
