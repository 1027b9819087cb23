using UnityEngine;

public class cameraLookAt : MonoBehaviour {
	
	public GameObject Airplane;
	public bool deadfalg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Airplane!= null)
		{
			transform.LookAt(Airplane.transform);
			if(deadfalg)
			{
				// After death, the camera sits at offset (100, 100, 10) from the plane while still
				// facing it.
				transform.position=new Vector3(Airplane.transform.position.x+100,Airplane.transform.position.y+100,Airplane.transform.position.z+10);
			}
		}
	}
}
