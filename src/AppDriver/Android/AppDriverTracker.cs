namespace AppDriver.Android
{
    /// <summary>
    /// Empty MonoBehaviour in the AppDriver.Android namespace, usable as a component type in
    /// scenes.
    /// </summary>
    public class AppDriverTracker : UnityEngine.MonoBehaviour
    {

    }

}
