using UnityEngine;

public class splashscreen : MonoBehaviour {
	
	public Texture splashTexture;
	void Start () {
	
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),splashTexture);
		
		// Scene 1 loads five seconds after the first GUI pass; later passes find it pending.
		if (!IsInvoking("LoadMenueScene"))
			Invoke("LoadMenueScene", 5);
	}
	
	void LoadMenueScene()
	{
		Application.LoadLevel(1);
	}
	
	void Update () {
	
	}
}
