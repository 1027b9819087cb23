/*
 * In the editor, draws gizmo lines between consecutive child transforms, from element 1 to 2
 * onward; element 0 is this transform itself.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	public  Transform[] AllPaths;
	public Color Cgizmoz;
	
	void OnDrawGizmos()
	{
		AllPaths = transform.GetComponentsInChildren<Transform>();
		for(int i=0;i<AllPaths.Length;i++)
		{
			if(i>1 && AllPaths[i]!=transform)
			{
				int prev = i-1;
				Gizmos.DrawLine(AllPaths[prev].position,AllPaths[i].position);
				
			}
		}
		
	}
	
}
