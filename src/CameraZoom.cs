/// <summary>
/// Scroll input steps camSpot along its own forward axis, while this object glides toward camSpot
/// each frame at up to 5 units per second.
/// </summary>
[System.Serializable]
public class CameraZoom : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform focusPoint;
	public UnityEngine.Transform camSpot;
	public int zoomLimit;
	public bool canScroll = true;
	public virtual void  Update ()
	{
		// zoomLimit counts the steps taken, so starting from 0 this allows one step in and two
		// out, 0.75 units of travel in all.
		if (UnityEngine.Input.GetAxis("Mouse ScrollWheel") > 0 && canScroll && zoomLimit < 1)
		{
			camSpot.transform.position = camSpot.transform.position + 0.25F * camSpot.transform.forward; zoomLimit += 1;
		}
		if (UnityEngine.Input.GetAxis("Mouse ScrollWheel") < 0 && canScroll && zoomLimit > -2) 
		{
	   	 	camSpot.transform.position = camSpot.transform.position - 0.25F * camSpot.transform.forward; zoomLimit -= 1;
		}
		transform.position = UnityEngine.Vector3.MoveTowards(transform.position, camSpot.transform.position, 5 * UnityEngine.Time.deltaTime);
	}
}
