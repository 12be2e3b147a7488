/// <summary>
/// Session-wide static values any script can read or set, not serialized.
/// </summary>
[System.Serializable]
public class GameVars : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static  bool isLoggedIn ;
	[System.NonSerialized]
	public static  int timesFailed ;
	[System.NonSerialized]
	public static  bool disableMusic ;
}
