/// <summary>
/// Ends the level as failed: shows the failed panel and stops game time until the menu resets it.
/// </summary>
[System.Serializable]
public class controlScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject failedPanel;
	public virtual  void fireFailed ()
	{
		failedPanel.SetActive(true);
		UnityEngine.Time.timeScale = 0;
		GameVars.timesFailed++;
	}
}
