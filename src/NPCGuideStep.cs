/*
 * Drives an NPC dialogue inside a guide step. StepPrepare copies the config's text list, and
 * StepProcess starts the text cycle. ProcessUpdateStatus runs on each UpdateStatus while the step
 * is in Process and moves TextStatus through show-in, typing, text-end and show-out states. Taps
 * on the guide layer mask skip typing, move to the next text or complete the step, and the guide
 * layer's animation callbacks set the following state. Setting TextStatus through the property
 * also fires one-off events for some states.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLib.NotificationCenter;
using FairyGUI;
using DG.Tweening;

public class NPCGuideStep : GuideStep
{
    protected string _textType;
    protected List<GuideTextConfig> _textList;
    /// <summary>
    /// Index into _textList of the text being shown. It only grows during a step and is reset to 0
    /// by InitTexts.
    /// </summary>
    protected int _playTextIndex;
    
    
    private NPCGuideStepStatus _textStatus;
    
    /// <summary>
    /// Setting the same value does nothing. A new value runs its side effect once: ShowText
    /// restores normal touch on the guide layer, ShowTextPrepare starts the NPC show-in animation,
    /// and ShowOutPrepare and ShowTextEnd call their overridable hooks.
    /// </summary>
    public NPCGuideStepStatus TextStatus
    {
        get => _textStatus;
        set
        {
            if (_textStatus == value)
            {
                return;
            }

            _textStatus = value;
            
            if (_textStatus == NPCGuideStepStatus.ShowText)
            {
                Global.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
                return;
            }
            if (_textStatus == NPCGuideStepStatus.ShowTextPrepare)
            {
                ShowTextPrepareEvent();
                return;
            }
            if (_textStatus == NPCGuideStepStatus.ShowOutPrepare)
            {
                ShowOutPrepareEvent();
                return;
            }
            if (_textStatus == NPCGuideStepStatus.ShowTextEnd)
            {
                ShowTextEndEvent();
                return;
            }
        }
    }
    
    private TypingEffect _typingEffect;
    
    /// <summary>
    /// True when the config supplied at least one text; set by InitTexts.
    /// </summary>
    protected bool _hadTexts;

    /// <summary>
    /// When set, its scroll touch effect is turned back on and the reference dropped when the step
    /// completes or ends.
    /// </summary>
    protected GList _mainList;

    public NPCGuideStep()
    {
        _textList = new List<GuideTextConfig>();
        TextStatus = NPCGuideStepStatus.None;
    }

    public override void Start()
    {
        base.Start();
        
        NotificationCenter.Default.Register("TouchGuideLayerMaskNotification", this, (msg) =>
        {
            TouchGuideLayerMaskEvent();
        });
    }

    public override void Stop()
    {
        // Removes the mask-tap handler explicitly before the base Stop drops all remaining
        // registrations owned by this step.
        NotificationCenter.Default.RemoveRegister("TouchGuideLayerMaskNotification", this, null);
        base.Stop();
    }

    public override void ClearGuideData()
    {
        _mainList = null;
        base.ClearGuideData();
    }

    public virtual void InitTexts()
    {
        _textList.Clear();
        var textList = Config.TextList;
        if (textList != null)
        {
            _textList.AddRange(textList);
        }
        
        _hadTexts = _textList.Count > 0;
        _playTextIndex = 0;
        _textType = Config.TextType;
    }

    public GuideTextConfig GetTextData(int index)
    {
        return _textList.objectValue(index);
    }

    public IPopupWindow GetTopWindow()
    {
        return SingletonData<PopupManager>.Instance.GetTopWindow();
    }
    
    public override void StepPrepare()
    {
        base.StepPrepare();
        InitTexts();
    }
    
    public override void StepProcess()
    {
        base.StepProcess();
        // With no texts, TextStatus becomes None, so ProcessUpdateStatus and mask taps take no
        // action for this step.
        if (_hadTexts)
        {
            this.TextStatus = NPCGuideStepStatus.ShowInPrepare;
            return;
        }
        this.TextStatus = NPCGuideStepStatus.None;
    }

    public override void StepEnd()
    {
        if (_mainList != null)
        {
            RestListTouchEffect(_mainList);
            _mainList = null;
        }
        
        this.TextStatus = NPCGuideStepStatus.None;
        base.StepEnd();
    }

    public override void StepComplete()
    {
        if (_mainList != null)
        {
            RestListTouchEffect(_mainList);
            _mainList = null;
        }
        
        this.TextStatus = NPCGuideStepStatus.None;
        base.StepComplete();
    }
    
    protected override void ProcessUpdateStatus()
    {
        
        // ShowTextPrepare, ShowTextEnd and ShowOutPrepare do nothing here; an animation callback
        // or a tap moves them on.
        if (_textStatus == NPCGuideStepStatus.ShowInPrepare)
        {
            ShowInPrepareEvent();
            return;
        }
        
        if (_textStatus == NPCGuideStepStatus.ShowIn)
        {
            ShowInEvent();
            return;
        }
        
        if (_textStatus == NPCGuideStepStatus.ShowTextPrepare)
        {
            
            return;
        }
        
        // While typing, each update prints more text. When Print returns false, or there is no
        // typing effect, the text is marked finished and the state becomes ShowTextEnd.
        if (_textStatus == NPCGuideStepStatus.ShowText)
        {
            if (_typingEffect != null)
            {
                if (!_typingEffect.Print())
                {
                    NPCTextAnimationFinish();
                }
            }
            else
            {
                NPCTextAnimationFinish();
            }
            return;
        }

        if (_textStatus == NPCGuideStepStatus.ShowTextEnd)
        {
            
            return;
        }
        
        if (_textStatus == NPCGuideStepStatus.ShowOutPrepare)
        {
            return;
        }
        
        if (_textStatus == NPCGuideStepStatus.ShowOut)
        {
            ShowOutEvent();
            return;
        }
    }

    private void ReloadNpcMainView()
    {
        var textDict = GetTextData(_playTextIndex);
        UpdateNpcDialogText(textDict);
        
        if (_typingEffect != null)
        {
            _typingEffect = null;
        }
    }

    public virtual void UpdateNpcDialogText(GuideTextConfig textDict)
    {
        if (Global.Instance.HadGuideLayer())
        {
            Global.Instance.GuideLayer.ReloadNPCDialogText(textDict.Text, textDict.Location, textDict.HasInput);
            SetNpcDialogArrowVisible(textDict.HasInput);
        }
    }
    
    /// <summary>
    /// Loads the current text and resets the NPC animation at its location, then moves to ShowIn.
    /// The next update goes on to ShowTextPrepare, which plays the show-in animation.
    /// </summary>
    public virtual void ShowInPrepareEvent()
    {
        ReloadNpcMainView();
        RestNPCAnimationView();
        TextStatus = NPCGuideStepStatus.ShowIn;
    }

    public virtual void ShowInEvent()
    {
        TextStatus = NPCGuideStepStatus.ShowTextPrepare;
    }
    
    public virtual void ShowTextPrepareEvent()
    {
        PlayNPCAnimation();
    }

    /// <summary>
    /// Reached one update after the final show-out animation finishes; it records the step as
    /// complete.
    /// </summary>
    public virtual void ShowOutEvent()
    {
        StepComplete();
        TextStatus = NPCGuideStepStatus.None;
    }
    
    public virtual void ShowOutPrepareEvent()
    {
        
    }

    public virtual bool CanTouchEvent()
    {
        return true;
    }
    
    public virtual void ShowTextEndEvent()
    {
        
    }
    
    
    #region 逻辑方法

    /// <summary>
    /// Called on a tap after a text that is not the last. Example with locations leftup, leftup,
    /// rightup: from index 0 the next text shares leftup, so the index becomes 1 and the text is
    /// swapped in place through ShowIn. From index 1 the location changes, so touch is blocked and
    /// the NPC plays its show-out at leftup before index 2 is shown through ShowInPrepare.
    /// </summary>
    public virtual void NPCTextTouchFinish()
    {
        
        int nextIndex = _playTextIndex + 1;
        var nextLocation = GetTextData(nextIndex).Location;
        var preLocation = GetTextData(_playTextIndex).Location;


        if (!nextLocation.Equals(preLocation))
        {
            Global.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Block);
            PlayShowOutAnimation(preLocation, false);
        }
        else
        {
            _playTextIndex++;
            ReloadNpcMainView();
            TextStatus = NPCGuideStepStatus.ShowIn;
        }
    }

    public virtual void NPCTextAnimationFinish()
    {
        if(_typingEffect != null)
            _typingEffect = null;
        
        TextStatus = NPCGuideStepStatus.ShowTextEnd;
    }

    /// <summary>
    /// Plays the show-out at the last text's location with end set, which leads to ShowOut and then
    /// to step completion.
    /// </summary>
    public virtual void NPCTextFinishAndComplete()
    {
        var location = GetTextData(_playTextIndex).Location;
        PlayShowOutAnimation(location, true);
        
    }

    public virtual void NPCTextShowOutAnimationComplete()
    {
        TextStatus = NPCGuideStepStatus.ShowOut;
        
    }

    #endregion
    
    #region  监听事件

    /// <summary>
    /// Ignored while no text is active, or when this is not the current step of the running guide.
    /// </summary>
    protected void TouchGuideLayerMaskEvent()
    {
        if (_textStatus == NPCGuideStepStatus.None)
        {
            return;
        }
        if (IsGuidingStep() == false)
        {
            return;
        }

        // A tap during typing cancels the effect and shows the full text at once instead of
        // advancing.
        if (_textStatus == NPCGuideStepStatus.ShowText)
        {
            if (_typingEffect != null)
            {
                _typingEffect!.Cancel();
                GuideTextConfig _npcMainDataDict = GetTextData(_playTextIndex);
                UpdateNpcDialogText(_npcMainDataDict);
                NPCTextAnimationFinish();
            }

            return;
        }

        if (this.TextStatus == NPCGuideStepStatus.ShowTextEnd)
        {
            if (CanTouchEvent())
            {
                if (_hadTexts)
                {
                    // On the last text (index Count - 1) the tap ends the dialogue; otherwise it
                    // moves to the next text.
                    if (_playTextIndex >= _textList.Count - 1)
                    {
                        NPCTextFinishAndComplete();
                    }
                    else
                    {
                        NPCTextTouchFinish();
                    }
                }
                else
                {
                    this.StepComplete();
                }
            }
            
        }
    }

    #endregion

    #region  NPC主界面逻辑方法
    
    public void RestNPCAnimationView()
    {
        string location = GetTextData(_playTextIndex).Location;
        Global.Instance.GuideLayer.NPCDialogAnimationPrepare(location);
    }

    /// <summary>
    /// ShowText is entered only from this callback, once the NPC show-in animation finishes.
    /// </summary>
    public void PlayNPCAnimation()
    {
        Global.Instance.GuideLayer.PlayShowInAnimation(() =>
        {
            this.TextStatus = NPCGuideStepStatus.ShowText;
        });
    }

    /// <summary>
    /// Sets ShowOutPrepare, during which updates do nothing. On the guide layer's callback it
    /// either finishes the dialogue (end true) or advances the index and restarts the show-in
    /// cycle. In both cases touch goes back to normal and the animation is reset for the old
    /// location.
    /// </summary>
    public void PlayShowOutAnimation(string location, bool end)
    {
        this.TextStatus = NPCGuideStepStatus.ShowOutPrepare;
        Global.Instance.GuideLayer.PlayShowOutAnimation(location, () =>
        {
            if (end)
            {
                NPCTextShowOutAnimationComplete();
            }
            else
            {
                _playTextIndex++;
                TextStatus = NPCGuideStepStatus.ShowInPrepare;
            }
            
            Global.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
            Global.Instance.GuideLayer.NPCDialogAnimationPrepare(location);
        });
    }

    #endregion

    #region 设置引导手势目标
    
    /// <summary>
    /// A null gesture type falls back to the config's. The config's gesture, effect and animation
    /// flags decide what the guide layer plays before it points at the target, area and background
    /// objects.
    /// </summary>
    public void SetGestures(GObject targetObj, GObject areaObj, GObject bgAreaObj, string gesturesTypeString = null)
    {
        if (gesturesTypeString == null)
        {
            gesturesTypeString = Config.GesturesTypeString;
        }

        bool hadGestures = Config.HadGestures;
        bool hadEffect = Config.HadEffect;
        bool hadMaveAni = Config.HadAni;
        Global.Instance.GuideLayer.PlayGesturesNode(gesturesTypeString, hadGestures, hadEffect);
        Global.Instance.GuideLayer.PointToTarget(targetObj, areaObj, bgAreaObj, hadMaveAni);
    }
    
    #endregion

    #region 新手引导

    private void SetNpcDialogArrowVisible(bool hideArrow)
    {
        var npcDialog = Global.Instance.GuideLayer.GetNpcDialogNode();
    }

    #endregion

    #region 手势轨迹
    
    /// <summary>
    /// 手势轨迹动画
    /// </summary>
    public void SetGesturesMoveAnimation(GObject targetObj)
    {
        Global.Instance.GuideLayer.RunMoveAnimation(targetObj);
    }

    public void PlayGesturesAnimation()
    {
        
    }
    
    #endregion
}
