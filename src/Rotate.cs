/// <summary>
/// Spins the object one degree about its local z axis each physics step.
/// </summary>
[System.Serializable]
public class Rotate : UnityEngine.MonoBehaviour
{
	public virtual  void FixedUpdate ()
	{
		transform.Rotate(0,0,1);
	}
}
