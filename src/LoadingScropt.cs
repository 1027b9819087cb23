using UnityEngine;

public class LoadingScropt : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// LoadLevel(2) is called right away, so the scene may be gone before "wait" runs 4 s
		// later.
		Invoke("wait",4);
		Application.LoadLevel(2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void  wait()
	{
		Debug.Log("ok");
	}
}
