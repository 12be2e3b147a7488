/// <summary>
/// Handlers for UI actions: loading a scene by name, cross-fading the animal's animation, and
/// toggling the skin between two materials.
/// </summary>
[System.Serializable]
public class GUIScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject animal;
	public UnityEngine.GameObject skin;
	public UnityEngine.Material mat1;
	public UnityEngine.Material mat2;
	public bool changedTexture;
	public virtual  void LoadNewScene ( string scene  )
	{
		UnityEngine.Application.LoadLevel(scene);
	}
	public virtual  void PlayAnimation ( string anim  )
	{		
		animal.GetComponent<UnityEngine.Animation>().CrossFade(anim);
		// Speed is reset to normal, and the named clips loop while any other clip plays once and
		// stops.
		animal.GetComponent<UnityEngine.Animation>()[anim].speed = 1f;
		if(anim == "Walk" || anim == "Idle" || anim == "Idle_Sit" || anim == "Swim" || anim == "Idle_Swim")
	    	animal.GetComponent<UnityEngine.Animation>()[anim].wrapMode = UnityEngine.WrapMode.Loop;
		else
			animal.GetComponent<UnityEngine.Animation>()[anim].wrapMode = UnityEngine.WrapMode.Once;
	}
	public virtual  void SwapMaterials ()
	{
		// changedTexture tracks which material is applied, so the first call sets mat2 and the
		// next restores mat1.
		if(!changedTexture)
		{
			skin.GetComponent<UnityEngine.Renderer>().material = mat2;
			changedTexture = true;
		}
		else
		{
			skin.GetComponent<UnityEngine.Renderer>().material = mat1;
			changedTexture = false;
		}
	}
}
