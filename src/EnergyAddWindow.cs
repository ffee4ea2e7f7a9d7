/*
 * Offers energy in return for watching an ad, with a daily limit on how often that can happen.
 * OnInit registers an ad helper with AdsManager and subscribes to two events of the shared
 * energyAddData. When the ad reports success, the energy is added and the window closes. Dispose
 * unsubscribes those handlers and removes the ad helper by its scene.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

public class EnergyAddWindow : PopupWindow<EnergyAddUI.EnergyAddMainNode>
{
    BaseUISource _uiSource;
    List<EnergyAddData> _operateSetDatas;
    EnergyAddData _addData;
    AdsUtils _utils;
	
	public EnergyAddWindow()
	{
        _uiSource = new BaseUISource(true, new string[] { "EnergyAddUI" });
        AddUISource(_uiSource);
        this.PackageName = "EnergyAddUI";
        this.ResourceName = "EnergyAddMainNode";
    }
	
	public override void Dispose()
	{
        // _addData is cleared after unsubscribing, so a second Dispose skips this block.
        if (_addData != null) {
            _addData.changeCountEvent -= _addData_ChangeCountEvent;
            _addData.refreshObject.updateEvent -= RefreshObject_UpdateEvent;
			_addData = null;
        }
        SingletonData<AdsManager>.Instance.removeUtils(_utils.adScene);
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        _utils = SingletonData<AdsManager>.Instance.addUtils("免费能量", "点击免费能量", playAdsResult);
        _utils.adShow();
        mainNode.adapterNode.mainNode.closeButton.onClick.Add(CloseBtnEvent);
        mainNode.adapterNode.mainNode.adsBtn.onClick.Add(adsBtnEvent);
        _addData = educationData.energyAddData;
        _addData.changeCountEvent += _addData_ChangeCountEvent;
        _addData.refreshObject.updateEvent += RefreshObject_UpdateEvent;
        // The ads button is enabled only while views remain, and _addData_ChangeCountEvent
        // re-checks this whenever the count changes.
        mainNode.adapterNode.mainNode.adsBtn.enabled = _addData.hasRemainAdsCount;
        RefreshObject_UpdateEvent(0);
        mainNode.adapterNode.mainNode.countLabel.text = "+" + _addData.config.count;
    }

    void adsBtnEvent()
    {
		_utils.btnEvent();
    }

    void RefreshObject_UpdateEvent(int remainTime)
    {
        // remainTime is ignored here: the remaining count and the refresh text are rebuilt from
        // _addData on every call, so passing 0 simply forces a redraw.
        mainNode.adapterNode.mainNode.descLabel.text = string.Format(LocalizedUtils.StringForKey("今日剩余[color=#4fb235]{0}[/color]次"), _addData.remainAdsCount);
        mainNode.adapterNode.mainNode.timeLabel.text = LocalizedUtils.StringForKey("每日0点刷新剩余次数");
    }

    void _addData_ChangeCountEvent()
    {
        RefreshObject_UpdateEvent(0);
        mainNode.adapterNode.mainNode.adsBtn.enabled = _addData.hasRemainAdsCount;
    }

    void playAdsResult(bool result)
    {
        // A false result leaves the window open and adds no energy.
        if (result)
        {
            educationData.addEnergyByAddData(_addData);
            CloseBtnEvent();
        }
    }
}
