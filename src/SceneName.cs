/// <summary>
/// The build's scenes by build index: Start (splash), Loading, the main Education scene and the transition scene.
/// </summary>
public enum SceneName
{
    Start = 0,
    Loading = 1,
    Education = 2,
    EducationScene = Education,
    Main = Education,
    LoadingTransitionScene = 3,
}
