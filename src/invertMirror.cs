/// <summary>
/// Flips this camera's image horizontally, like a mirror.
/// </summary>
[UnityEngine.RequireComponent(typeof(UnityEngine.Camera))]
[System. Serializable]
public class invertMirror : UnityEngine.MonoBehaviour {
	
	public virtual  void OnPreCull (){
		// Resetting first keeps the x flip from compounding each frame.
		GetComponent<UnityEngine.Camera>().ResetWorldToCameraMatrix ();
		GetComponent<UnityEngine.Camera>().ResetProjectionMatrix ();
		GetComponent<UnityEngine.Camera>().projectionMatrix = GetComponent<UnityEngine.Camera>().projectionMatrix* UnityEngine.Matrix4x4.Scale (new UnityEngine.Vector3 ((-1),1,1));
	}
	public virtual  void OnPreRender (){
		// Mirroring reverses triangle winding, so culling is inverted only while this camera
		// renders.
		UnityEngine.GL.invertCulling = true;
	}
	public virtual  void OnPostRender (){
		UnityEngine.GL.invertCulling = false;
	}
}
