using System.Collections.Generic;
using UnityEngine;
using Firebase.Analytics;

public class StatManager : Singleton<StatManager> {
    private float lastOpenTime;
    private Dictionary<string, StatObject> _statObjs;//Name=>StatObject

    protected virtual string[] objKeys { get { 
        return new string[] { "Applog", "Appsflyer", "Firebase" }; } }

    protected override void Awake() {
        base.Awake();
        lastOpenTime = 0;
        _statObjs = new Dictionary<string, StatObject>();
        StatObject stat;
        foreach (string key in objKeys) {
            stat = null;
            if (stat != null) {
                stat.onInit();
                _statObjs[key] = stat;
            }
        }
    }

    protected void OnApplicationFocus(bool focusStatus) {
        Debug.Log(string.Format("OnApplicationFocus:focusStatus.{0}", focusStatus));
        if (focusStatus) {
            // 重置打开游戏的时间
            lastOpenTime = Time.realtimeSinceStartup;
        }
    }

    protected override void OnApplicationQuit() {
        float playtime = Time.realtimeSinceStartup - lastOpenTime;
        Instance.gt_game_logout((int)playtime, 3);
        base.OnApplicationQuit();
    }

    /**
    * 【gt_game_init】
    * 游戏初始化完毕
    * @initid 初始化ID（int）
    * @initname 初始化名称
    * @initresult 初始化结果
    */
    public void gt_game_init(int initid, string initname, int initresult) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_game_init(initid, initname, initresult);
        }
    }

    /**
    * 【gt_game_login】
    * @login 登陆（int）
    */
    public void gt_game_login(int login) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_game_login(login);
        }
    }

    /**
    * 【gt_game_logout】
    * 退出游戏
    * @onlinetime 退出时在线时长（int）
    * @logout 退出（int）
    */
    public void gt_game_logout(int onlinetime, int logout) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_game_logout(onlinetime, logout);
        }
    }

    /**
    * 【gt_ad_request】
    * 广告请求
    * @code_id 站内id
    */
    public void gt_ad_request(string code_id) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_ad_request(code_id);
        }
    }

    /**
    * 【gt_ad_send】
    * 广告展示事件
    * @code_id 站内id
    * @ad_code 广告平台id
    */
    public void gt_ad_send(string code_id, string ad_code) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_ad_send(code_id, ad_code);
        }
    }

    /**
    * 【gt_ad_button_show】
    * 广告按钮展示
    * @ad_position_type 广告位类型
    * @ad_position 广告位
    */
    public void gt_ad_button_show(string ad_position_type, string ad_position) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_ad_button_show(ad_position_type, ad_position);
        }
    }

    /**
    * 【gt_ad_button_click】
    * 按钮点击
    * @ad_position_type 广告位类型
    * @ad_position 广告位
    */
    public void gt_ad_button_click(string ad_position_type, string ad_position) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_ad_button_click(ad_position_type, ad_position);
        }
    }

    /**
    * 【gt_ad_show】
    * 开始展示广告
    * @ad_position_type 广告位类型
    * @ad_position 广告位
    */
    public void gt_ad_show(string ad_position_type, string ad_position) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_ad_show(ad_position_type, ad_position);
        }
    }

    /**
    * 【gt_ad_show_end】
    * 广告展示完毕
    * @ad_position_type 广告位类型
    * @ad_position 广告位
    * @result 广告结果(bool)
    */
    public void gt_ad_show_end(string ad_position_type, string ad_position, bool result) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_ad_show_end(ad_position_type, ad_position, result);
        }
    }

    /**
    * 【gt_levelup】
    * 用户升级
    * @aflevel 之后等级（int）
    * @beflevel 之前等级（int）
    */
    public void gt_levelup(int aflevel, int beflevel) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_levelup(aflevel, beflevel);
        }
    }

    /**
    * 【导航与引导】
    * 导航/引导上报
    * @guide_id 导航/引导的id（int）
    * @guide_name 导航/引导内容
    */
    public void gt_guide(int guide_id, string guide_name) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_guide(guide_id, guide_name);
        }
    }

    /**
    * 【装备】
    * 装备强化埋点
    * @battletype 战斗类型
    * @mapchapter 章节（int）
    * @mapid 关卡（int）
    * @battlepoint 战斗力（int）
    */
    public void gt_battle_equip(string battletype, int mapchapter, int mapid, int battlepoint) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_battle_equip(battletype, mapchapter, mapid, battlepoint);
        }
    }

    /**
    * 【地图】
    * 关卡结束事件
    * @battletype 战斗类型
    * @mapchapter 章节（int）
    * @mapid 关卡（int）
    * @battleresult 挑战结果（int）
    * @passed 挑战结果（int）
    * @life 战斗后剩余生命比例（int）
    * @roleid 战斗出场英雄ID
    * @battlepoint 战斗力（int）
    * @costtime 关卡战斗耗时
    */
    public void gt_battle_map(string battletype, int mapchapter, int mapid, int battleresult, int passed, int life, string roleid, int battlepoint, int costtime) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_battle_map(battletype, mapchapter, mapid, battleresult, passed, life, roleid, battlepoint, costtime);
        }
    }

    /**
    * 【战斗中选择】
    * 战斗内选择事件
    * @battletype 战斗类型
    * @mapchapter 章节（int）
    * @mapid 关卡（int）
    * @battlepoint 战斗力（pvp用，怪物不传）
    * @finalchoose 最终增益效果
    * @chooseid1 选择一
    * @chooseid2 选择二
    * @chooseid3 选择三
    */
    public void gt_battle_choose(string battletype, int mapchapter, int mapid, int battlepoint, int finalchoose, int chooseid1, int chooseid2, int chooseid3) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_battle_choose(battletype, mapchapter, mapid, battlepoint, finalchoose, chooseid1, chooseid2, chooseid3);
        }
    }

    /**
    * 【moneyflow】
    * 货币产出消耗
    * moneytype 货币类型
    * moneyname 货币名称
    * addorreduce 产出或消耗，1产出，2消耗（int）
    * mchange 货币变化
    * moneyleft 货币剩余总量 
    * reason 变动原因，可以用获取途径的ID
    */
    public void gt_moneyflow(int moneytype, string moneyname, int addorreduce, int mchange, int moneyleft, string reason) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_moneyflow(moneytype, moneyname, addorreduce, mchange, moneyleft, reason);
        }
    }

    /**
    * 【itemflow】
    * 道具产出消耗
    * itemtype 道具类型
    * itemid 道具ID
    * itemname 道具名称
    * addorreduce 产出或消耗，1产出，2消耗（int）
    * ichange 道具变化
    * itemleft 道具剩余总量 
    * reason 变动原因，可以用获取途径的ID
    */
    public void gt_itemflow(int itemtype, int itemid, string itemname, int addorreduce, int ichange, int itemleft, string reason) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_itemflow(itemtype, itemid, itemname, addorreduce, ichange, itemleft, reason);
        }
    }


    /**
    * 【skill_levelup】
    * 英雄技能升级
    * skilltype 技能类型
    * skillid 技能ID
    * skillname 技能名称
    * bef 升级前
    * af 升级后
    * befbattlepoint 战力（升级前）
    * afbattlepoint 战力（升级后）
    * reason 变动原因，可以用获取途径的ID
    */
    public void gt_skill_levelup(string skilltype, int skillid, string skillname, int bef, int af, float befbattlepoint, float afbattlepoint, string reason) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_skill_levelup(skilltype, skillid, skillname, bef, af, befbattlepoint, afbattlepoint, reason);
        }
    }

    /**
    * 【task】
    ** 任务/成就完成
    * tasktype 任务类型
    * taskid 任务ID
    * taskname 任务名称
    * taskdesc 任务描述
    * taskresult 1完成，2领取奖励，3跳过
    */
    public void gt_task(string tasktype, string taskid, string taskname, string taskdesc, int taskresult) {
        foreach (var pair in _statObjs) {
            pair.Value.gt_task(tasktype, taskid, taskname, taskdesc, taskresult);
        }
    }

    /// <summary>
    /// 【用户生存时间】
    /// </summary>
    /// <param name="userId">玩家id</param>
    /// <param name="time">时长(秒)</param>
    public void statAliveTime(string userId, float time) {
        string eventName = "af_alive_time";
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_customer_user_id", userId);
        eventValues.Add("af_time", time.ToString());
        //appsflyer
        AppsFlyer.trackRichEvent(eventName, eventValues);

        //firebase
        FirebaseAnalytics.LogEvent(
            "af_alive_time",
            new Parameter("af_customer_user_id", userId),
            new Parameter("af_time", (double)time)
            );
    }
}
