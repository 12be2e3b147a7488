/// <summary>
/// Shows the average frame rate in its own GUIText every updateInterval seconds, and disables
/// itself if no GUIText exists.
/// </summary>
[System.Serializable]
public class fps : UnityEngine.MonoBehaviour
{
	public float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float timeleft;
	public virtual  void Start ()
	{
		if (!GetComponent<UnityEngine.GUIText>())
		{
			UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	public virtual  void Update ()
	{
		timeleft -= UnityEngine.Time.deltaTime;
		// Adds each frame's rate scaled by timeScale; at deltaTime 0.02 and timeScale 1 that is
		// 50.
		accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		++frames;
		if (timeleft <= 0.0)
		{
			GetComponent<UnityEngine.GUIText>().text = "%:" + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
