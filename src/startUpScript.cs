/// <summary>
/// Keeps mapObj alive across scene changes, stops the screen from sleeping, then loads scene index
/// 1.
/// </summary>
[System.Serializable]
public class startUpScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject mapObj;
	public virtual  void Awake ()
	{
		DontDestroyOnLoad(mapObj);
	}
	public virtual  void Start ()
	{
		UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
	}
}
