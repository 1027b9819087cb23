using UnityEngine;

public class RotateTurret : MonoBehaviour 
{
	public Transform player;
	public GameObject spark;
	public float dis;
	float shootableDistance;
	Vector3 deltaPos;
	// Use this for initialization
	void Start () 
	{
		if(player==null)
		{
			 player= GameObject.Find("Player").transform;
		}
		dis=250.0f;
		if(GlobalScripts.CurrLevelIndex==1)
		{
			dis=200.0f;
		}
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(player==null)
		{	
			return;
		}
		
		if(Vector3.Distance(transform.position,player.position)>dis)
		{
			animation.Play("idel");
			spark.gameObject.SetActive(false);
			return;
		}
		
		deltaPos= player.position-transform.position;
		// Flattening the offset keeps the turret turning only around the vertical axis, so it
		// never tilts up toward the player.
		deltaPos= new Vector3(deltaPos.x,0,deltaPos.z);
		Quaternion tagRot= Quaternion.LookRotation ( deltaPos, transform.up );
		// The turret closes about 8 × deltaTime of the remaining angle each frame, so about 0.13
		// at 60 fps.
		transform.rotation= Quaternion.Slerp( transform.rotation, tagRot, Time.deltaTime * (8) );
		animation.Play("fire");
		spark.gameObject.SetActive(true);
		// Health drains in scaled time while in range: levels 1–4 lose 0.6 per second and the others
		// lose 3.6, and none while the game is frozen.
		if(GlobalScripts.CurrLevelIndex==1||GlobalScripts.CurrLevelIndex==2||GlobalScripts.CurrLevelIndex==3||GlobalScripts.CurrLevelIndex==4)
		{
			GlobalScripts.damage_player -= 0.6f * Time.deltaTime;
		}
		else
		{
			GlobalScripts.damage_player -= 3.6f * Time.deltaTime;
		}
	}
}
