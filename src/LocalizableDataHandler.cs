using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using FairyGUI;
using UnityEngine;

/// <summary>
/// 多语言翻译的数据管理
/// </summary>
public class LocalizableDataHandler : ConfigHandler<LocalizableDataHandler>
{
    /// <summary>
    /// Title returned by GetLanguageTitle when no entry matches the given file name.
    /// </summary>
    public const string LocalizableKeyEnglish = "English";

    private LocalizableConfigRoot _localizableConfigRoot;
    private Dictionary<string, object> _localizableData;
    private Dictionary<string, object> _currencySymbolData;
    private List<LocalizableConfig> _list = new List<LocalizableConfig>();
	/// <summary>
	/// False until the first lookup loads the current language. A config reload resets it, so the
	/// next lookup loads again.
	/// </summary>
	private bool _lazyInit;

	protected override void OnInit()
    {
		_lazyInit = false;
		// With isProtobuf set, the base OnLoadConfig skips decrypting and JSON parsing, and the
		// bytes are parsed in the override below.
		isProtobuf = true;
        this._configRelativeURL = "localizable.bytes";
        // Non-null from the start, so currency lookups made before the lazy load search an empty
        // dictionary.
        this._currencySymbolData = new Dictionary<string, object>();
    }

	/// <summary>
	/// Reads plain JSON with no decryption. Returns null for a null path or a missing file.
	/// </summary>
	protected A LoadConfig<A>(string configRelativeURL) where A : class
	{
		if (configRelativeURL == null)
		{
			return default(A);
		}
		TextAsset textAsset = SingletonData<FileUtils>.Instance.LoadFromFile<TextAsset>(configRelativeURL);
		if (textAsset == null || textAsset.text == null)
		{
			return default(A);
		}
		return JsonParse.DeserializeObject<A>(textAsset.text);
	}

    /// <summary>
    /// Sets the parsed config and automatic formatting based on different configs
    /// </summary>    
    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
		this._localizableConfigRoot = LocalizableConfigRoot.Parser.ParseFrom(textAsset.bytes);
		// New config invalidates the lazily loaded strings.
		this._lazyInit = false;

		this._list.Clear();
		foreach (LocalizableConfig config in this._localizableConfigRoot.Config)
		{
			// Only ShowView entries go into the display list. GetLanguageTitle still searches
			// every entry, hidden ones included.
			if (config.ShowView == false) {
				continue;
			}
			this._list.Add(config);
		}

		// List.Sort is not stable, so entries with equal Order may come out in any order.
		this._list.Sort(delegate(LocalizableConfig x, LocalizableConfig y) {
			return x.Order.CompareTo(y.Order);
		});
    }

	/// <summary>
	/// Lazies the init.
	/// </summary>
	public void LazyInit()
	{
		if (this._lazyInit == true)
		{
			return;
		}
		LocalizableDataHandler.Instance.ReloadCurrentLocalizable();
		this._lazyInit = true;
	}

	/// <summary>
	/// Gets the currency symbol.
	/// 获取货币符号
	/// </summary>
	/// <returns>The currency symbol.</returns>
	/// <param name="code">Code.</param>
	public string GetCurrencySymbol(string code)
	{
		return DictionaryConvert.stringValue(this._currencySymbolData, code);
	}

	/// <summary>
	/// Gets the language title.
	/// 获取指定语言的显示名称.
	/// </summary>
	/// <returns>The language title.</returns>
	/// <param name="language">language is file name。Config.FileName</param>
	public string GetLanguageTitle(string language)
	{
		foreach (LocalizableConfig config in this._localizableConfigRoot.Config)
		{
			if (language == config.FileName)
			{
				return config.Title;
			}
		}
		return LocalizableKeyEnglish;
	}

	/// <summary>
	/// Gets the supported language show list. 多语言显示的顺序
	/// </summary>
	/// <returns>The supported language show list.</returns>
	public List<LocalizableConfig> GetLanguageList()
	{
		return this._list;
	}

    /// <summary>
    /// Whether the given language is the current language.
    /// </summary>
    /// <returns><c>true</c>, if the language is selected, <c>false</c> otherwise.</returns>
    /// <param name="language">Language.</param>
    public bool IsSelectLanguageStatus(string language)
    {
        bool isSelect = false;
        string currentLanguage = LanguageUtils.GetCurrentLanguage();
        if(currentLanguage == language)
        {
            isSelect = true;
        }
        return isSelect;
    }

	/// <summary>
	/// Reloads the fairy locatizable.
	/// </summary>
	public void ReloadFairyLocalizable()
	{
		// The time-unit labels below are cached in fields and keep the old language until this
		// runs again.
		string fileName = LanguageUtils.GetLocalizedFileNameWithXML(LanguageUtils.GetCurrentLanguage());
		// 加载fairygui需要的多语言文件
		UIPackage.SetStringsSource(new XML(SingletonData<FileUtils>.Instance.LoadFromFile<TextAsset>(fileName).text));
		TimeUnitWeek = LocalizedUtils.StringForKey("WEEK");
		TimeUnitWeeks = LocalizedUtils.StringForKey("WEEKS");
		TimeUnitDay = LocalizedUtils.StringForKey("DAY");
		TimeUnitDays = LocalizedUtils.StringForKey("DAYS");
		TimeUnitW = LocalizedUtils.StringForKey("W");
		TimeUnitD = LocalizedUtils.StringForKey("D");
		TimeUnitH = LocalizedUtils.StringForKey("H");
		TimeUnitM = LocalizedUtils.StringForKey("M");
		TimeUnitS = LocalizedUtils.StringForKey("S");
	}

	public string TimeUnitWeek;
	public string TimeUnitWeeks;
	public string TimeUnitDay;
	public string TimeUnitDays;
	public string TimeUnitW;
	public string TimeUnitD;
	public string TimeUnitH;
	public string TimeUnitM;
	public string TimeUnitS;

	/// <summary>
	/// Reloads the current localizable.
	/// </summary>
	public void ReloadCurrentLocalizable()
	{
		// 读取当前语言的翻译内容
		string fileName = LanguageUtils.GetCurrentLocalizedFileName();
        this._localizableData = this.LoadConfig<Dictionary<string, object>>(fileName);
		// The same currency file is used for every language and is reloaded with each language
		// load.
		this._currencySymbolData = this.LoadConfig<Dictionary<string, object>>("CurrencySymbol.json");
	}

	/// <summary>
	/// Gets the localized string by key'
	/// </summary>
	/// <returns>The localized string for key.</returns>
	/// <param name="key">Key.</param>
	/// <param name="toUpper">If set to <c>true</c> to upper.</param>
	public string LocalizedStringForKey(string key, bool toUpper=true)
    {
		this.LazyInit();

		// A null key gives an empty string rather than a lookup.
		if (key == null)
        {
            return string.Empty;
        }

		// 找不到翻译时，直接使用key
        string rlt = DictionaryConvert.stringValue(this._localizableData, key, key);

        return rlt;
    }
}
