using FairyGUI;

/// Settings: the game's language and the music and sound switches.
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
        node.languageBtn.items = LanguageUtils.LanguageList.ToArray();
        node.languageBtn.values = LanguageUtils.LanguageList.ToArray();
        node.languageBtn.value = LanguageUtils.GetCurrentLanguage();
        node.languageBtn.onChanged.Add(languageChangedEvent);
        node.musicBtn.onClick.Add(musicBtnEvent);
        node.soundBtn.onClick.Add(soundBtnEvent);
        reloadSwitch();
    }

    void reloadSwitch()
    {
        SettingUI.SettingNode node = mainNode.adapterNode.mainNode;
        node.musicBtn.getIcon.visible = SoundManager.getMusicSwitchSetting();
        node.soundBtn.getIcon.visible = SoundManager.getSFXSwitchSetting();
    }

    void languageChangedEvent()
    {
        string language = mainNode.adapterNode.mainNode.languageBtn.value;
        LanguageUtils.SetCurrentLanguage(language);
        SingletonData<SettingManager>.Instance.SetDefaultFont(language);
        ConfigHandler<ModuleManager>.Instance.ChangeLanguage();
    }

    void musicBtnEvent()
    {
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
