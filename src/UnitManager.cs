/*
 * Keeps every unit in a per-group list and drives the units each frame. The constructor builds one
 * list and one reuse stack for each group index from 0 up to UnitGroup.Max minus 1. Units are
 * created directly or taken from a stack, updated in update, and removed in a second pass once
 * flagged. mainNode must be set before any unit is created, because it is handed to each new or
 * reused unit. stop deletes all units and clears mainNode.
 */
using System.Collections.Generic;

// enum group
public static class UnitGroup
{
	public const int Boss = 1;
	public const int Idol = 2;
	/// <summary>
	/// An array size rather than a group: indices run from 0 to 2, and index 0 has no class name or
	/// stack config.
	/// </summary>
	public const int Max = 3;

	public static Dictionary<int, string> ClassNames = new Dictionary<int, string>() {
		{Boss, "Boss"},
		{Idol, "Idol"},
	};

	public static Dictionary<int, UnitStackConfig> StackConfigs = new Dictionary<int, UnitStackConfig>() {
		{Boss, new UnitStackConfig("Hero", null)},
		{Idol, new UnitStackConfig("Idol", null)},
	};
}

public class UnitManager
{
	public int unitId {get; private set;}

	// 场景里各个类的单位描述
	// 一定要节省内存 所以在启动的时候开局就一次性创建完所有变量
	private ExtendList<Unit>[] _units;

	public Dictionary<int, UnitStackObject> unitStacks {get; private set;}

	// 引导里UI
	public EducationUI.EducationNode mainNode;

	public UnitManager()
	{
		// 设置层级
		UnitIgnoreLayer.IgnoreLayer();

		// 统一创建在这里 方便管理与释放 也保证创建时的顺序
		_units = new ExtendList<Unit>[UnitGroup.Max];
		unitStacks = new Dictionary<int, UnitStackObject>();

		for (int group = 0; group < UnitGroup.Max; group++) {
			_units[group] = new ExtendList<Unit>();

			// Group 0 has no StackConfigs entry, so its config comes from the null fallback passed
			// here.
			UnitStackConfig config = DictionaryConvert.objectValue(UnitGroup.StackConfigs, group, null);
			unitStacks[group] = new UnitStackObject(config);
		}
	}

	// 预加载
	public void preload()
	{
	}

	public void start()
	{
	}

	public void stop()
	{
		// 场景销毁时 清空单位
		deleteAllUnits();

		mainNode = null;
	}

	public void startUnitId() 
	{
		unitId = 0;
	}

	public int getUnitId()
	{
		// Increments before returning, so the first id after startUnitId is 1.
		unitId += 1;
		return unitId;
	}

	public void stopUnitId() 
	{
		unitId = 0;
	}

	// 遍历的时候 要谨慎使用
	public IEnumerable<Unit> activeUnits(int group)
	{
		// Iterates a snapshot, so units added or removed while the caller loops do not disturb it.
		Unit[] ul = _units[group].ToArray;
		foreach (Unit u in ul) {
			if (u.enable) {
				yield return u;
			}
		}
	}

	/// <summary>
	/// Updates every unit first, then in a separate pass pushes units marked pushLater and deletes
	/// units marked deleteLater, so a unit flagged during this frame's update is handled in the
	/// same call.
	/// </summary>
	public void update(float dt)
	{
		// 正常更新
		foreach (ExtendList<Unit> group in _units) {
			Unit[] ul = group.ToArray;
			foreach (Unit u in ul) {
				u.update(dt);
			}
		}

		// 要删除的 
		foreach (ExtendList<Unit> group in _units) {
			bool deleted = false;
			Unit[] ul = group.ToArray;
			foreach (Unit u in ul) {
				if (u.pushLater) {
					u.push();
				}
				if (u.deleteLater)	{
					u.deleteNow();
					deleted = true;
				}
			}
			if (deleted) {
				// Only groups that lost a unit are compacted, and deleteNow has already run for
				// each removed unit.
				group.RemoveAll((x) => x.deleteLater);
			}
		}
	}

	public void pushUnits(int group)
	{
		Unit[] ul = _units[group].ToArray;
		foreach (Unit u in ul) {
			if (u.enable) {
				u.push();
			}
		}
	}

	public void pushAllUnits()
	{
		// 一定按完成后时绘制 从大到小
		for (int i = _units.Length - 1; i >= 0; i--) {
			pushUnits(i);
		}
	}

	// 删除某组 
	public void deleteUnits(int group)
	{
		ExtendList<Unit> vector = _units[group];
		Unit[] ul = vector.ToArray;
		// 不再迭代器里 删除对象
		foreach (Unit u in ul) {
			u.deleteNow();
		}
		// The list is cleared only after deleteNow has run on each unit in the snapshot.
		vector.Clear();
	}

	public void deleteAllUnits()
	{
		for (int i = _units.Length - 1; i >= 0; i--) {
			deleteUnits(i);
		}
	}

	public void pauseAllUnits() 
	{
		for (int i = _units.Length - 1; i >= 0; i--) {
			Unit[] ul = _units[i].ToArray;
			foreach (Unit u in ul) {
				u.pause();
			}
		}
	}

	public void resumeAllUnits() 
	{
		for (int i = _units.Length - 1; i >= 0; i--) {
			Unit[] ul = _units[i].ToArray;
			foreach (Unit u in ul) {
				u.resume();
			}
		}
	}

	// 通过类名生成对象
	private Unit createUnit(int group, Dictionary<string, object> parameters = null, string className = null)
	{
		// Uses the group's ClassNames entry unless className is given.
		Unit o = Unit.getUnit(mainNode, className == null ? UnitGroup.ClassNames[group] : className, parameters, group);
		_units[group].Add(o);
		return o;
	}

	public Unit createUnitByStack(int group, Dictionary<string, object> parameters, UnitStackObject stackObj = null)
	{
		Unit obj = null;

		// Reuses the first pooled unit when the stack has one, reattaching mainNode and passing
		// the new parameters to pop; otherwise creates a fresh unit with the stack's class name. A
		// reused unit is not added to _units here.
		UnitStackObject stack = stackObj == null ? unitStacks[group] : stackObj;
		if (stack.stack.Count == 0) {
			obj = createUnit(group, parameters, stack.config.className);
		} else {
			obj = stack.stack[0];
			obj.mainNode = mainNode;
			obj.pop(parameters);
			stack.stack.RemoveAt(0);
		}
		return obj;
	}

	// 根据类名创建对应类型的对象
	public Idol createIdol(IdolData idolData, FairyGUI.GGraph moveArea)
	{
		// Counts every unit in the Idol list, enabled or not; with a cap of 5 and 5 idols present,
		// null is returned and nothing is created.
		if (_units[UnitGroup.Idol].Count >= mainNode.mainData.companyDataRoot.config.sceneIdol) // 大于偶像上限则不分发
		{
			return null;
		}

		var parameters = DataUtils.Instance.popDict();
		parameters["data"] = idolData;
		parameters["moveArea"] = moveArea;
		Idol obj = (Idol)createUnit(UnitGroup.Idol, parameters);
		return obj;
	}

	// 根据类名创建对应类型的对象
	public Boss createBoss(FairyGUI.GGraph moveArea)
	{
		var parameters = DataUtils.Instance.popDict();
		parameters["moveArea"] = moveArea;
		Boss obj = (Boss)createUnit(UnitGroup.Boss, parameters);
		return obj;
	}
}
