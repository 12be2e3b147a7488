/*
 * Drives the level-select menu: buttons tagged levelButton are unlocked when player preferences
 * store 1 under their name, and a level loads after a loading-screen animation.
 */
using System.Collections;

[System.Serializable]
public class levelEventHandler : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject mainHolder;
	private UnityEngine.GameObject[] levelBtns;
	private UnityEngine.Sprite unlockedSprite;
	public virtual  void Awake ()
	{
		levelBtns = UnityEngine.GameObject.FindGameObjectsWithTag("levelButton");
	}
	public virtual  void Start ()
	{
		// Restores normal time scale, which the WaitForSeconds delay below depends on.
		UnityEngine.Time.timeScale = 1f;
		foreach(UnityEngine.GameObject o in levelBtns)
		{
			unlockedSprite = (UnityEngine.Sprite)UnityEngine.Resources.Load("levelIcons/unlocked/" + o.name + "_unlocked", typeof(UnityEngine.Sprite));
			// Missing keys read as 0, so a button keeps its scene state until 1 is saved under its
			// name.
			if(UnityEngine.PlayerPrefs.GetInt(o.name) == 1){
				o.GetComponent<UnityEngine.UI.Button>().interactable = true;
				o.GetComponent<UnityEngine.UI.Image>().sprite = unlockedSprite;
			}
		}
	}
	public virtual  void levelSelectBackBtn ()
	{
		mainHolder.GetComponent<UnityEngine.Animation>().Play("levelSelectAnimationBack");
	}
	public virtual  void loadLevel ( int  levelID  )
	{
		// Builds the scene name from the number, so 3 loads the scene named level3.
		StartCoroutine(loadLevel("level" + levelID));
	}
	private IEnumerator loadLevel ( string name )
	{
		mainHolder.GetComponent<UnityEngine.Animation>().Play("loadingScreenUpAnimation");
		yield return new UnityEngine.WaitForSeconds(mainHolder.GetComponent<UnityEngine.Animation>().clip.length);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name);
	}
}
