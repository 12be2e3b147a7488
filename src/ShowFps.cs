/// <summary>
/// Shows frame time and frame rate about once per real-time second, in the editor too; the display
/// object is created on the first refresh and destroyed when the component is disabled.
/// </summary>
[System.Serializable]
[ UnityEngine.ExecuteInEditMode]
public class ShowFps : UnityEngine.MonoBehaviour
{
	private UnityEngine.GUIText gui;
	private float updateInterval = 1f;
	private double lastInterval;
	private int frames;
	public virtual  void Start ()
	{
		lastInterval = UnityEngine.Time.realtimeSinceStartup;
		frames = 0;
	}
	public virtual  void OnDisable ()
	{
		if (gui)
		{
			UnityEngine.Object.DestroyImmediate(gui.gameObject);
		}
	}
	public virtual  void Update ()
	{
		frames++;
		var timeNow = UnityEngine.Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			if (!gui)
			{
				var go = new UnityEngine.GameObject("FPS Display", typeof(UnityEngine.GUIText));
				// Kept out of saved scenes and the hierarchy, so the display stays temporary.
				go.hideFlags = UnityEngine.HideFlags.DontSave | UnityEngine.HideFlags.HideInHierarchy | UnityEngine.HideFlags.NotEditable;
				go.transform.position = new UnityEngine.Vector3(0, 0, 0);
				gui = go.GetComponent<UnityEngine.GUIText>();
				gui.pixelOffset = new UnityEngine.Vector2(5, 55);
			}
			var fps = (float)(frames / (timeNow - lastInterval));
			// Max guards against dividing by zero; 60 frames in one second gives 60.00FPS and
			// 16.7ms.
			var ms = 1000F / UnityEngine.Mathf.Max(fps, 0.00001F);
			gui.text = ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
