using UnityEngine;

/// <summary>
/// A persistent MonoBehaviour that runs coroutines for code that is not a MonoBehaviour itself.
/// </summary>
public class CoroutineUtils : Singleton<CoroutineUtils>
{
}
