/*
 * On destruction, calls EducationNode.Instance.OnDestroy when an instance exists.
 */
using DG.Tweening;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class PretreatEducationController : MonoBehaviour
{
    private void OnDestroy()
    {
        if (EducationNode.Instance != null)
        {
            //要提前赋值处理释放（工具内不合理）
            EducationNode.Instance.OnDestroy();
        }
    }
}
