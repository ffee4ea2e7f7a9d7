/// <summary>
/// Which kind of scene the game is in (Global.sceneType).
/// </summary>
public enum GlobalSceneType
{
    SceneTypeEdu,
}
