/// <summary>
/// Turns the object about its vertical axis by dragging with the left mouse button.
/// </summary>
[System.Serializable]
public class MouseAngle : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 newPos;
	public float posX;
	public float rotX;
	public virtual void  Update ()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			newPos = UnityEngine.Input.mousePosition;
		}
		if (UnityEngine.Input.GetMouseButton(0) && newPos != UnityEngine.Input.mousePosition)
		{
			// Drag since the last frame as a fraction of screen width; with the -360 factor,
			// dragging right by a tenth of the screen gives -0.1 and adds 36 degrees of yaw.
			posX = 	(newPos.x - UnityEngine.Input.mousePosition.x) / 
				UnityEngine.Screen.width; 
			transform.rotation = UnityEngine.Quaternion.RotateTowards(transform.rotation, UnityEngine.Quaternion.Euler(rotX,transform.rotation.eulerAngles.y + posX * (-360),transform.rotation.eulerAngles.z), UnityEngine.Time.deltaTime * 1000);
			newPos = UnityEngine.Input.mousePosition;
		}
	}
}
