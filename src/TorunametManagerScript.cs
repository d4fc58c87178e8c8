using UnityEngine;

/// <summary>
/// Keeps the tournament's progress across scenes. The first instance survives scene loads and later
/// copies destroy themselves.
/// </summary>
public class TorunametManagerScript : MonoBehaviour {

	public static TorunametManagerScript instance;

	public int tournamentProgressStatus;

	void Awake(){
		if(instance == null){
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}else{
			Destroy(this.gameObject);
		}
	}
}
