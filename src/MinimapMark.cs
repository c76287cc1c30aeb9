using UnityEngine;

public class MinimapMark : MonoBehaviour 
// attach this script to objects displayed on minimap (such as enemies, friendly unit, 
// treasures chest and everything...)
{										
	public GameObject target = null;	//the actual object in the 3D world

	void  Start ()
	{
		if ( !target ) // if not found
		{
			target = null;
			print ("Please give a target to minimap mark script");
		}
		
	}
	
	void  Update () // follow the target
	{
		if ( target ) // if found
		{
			// Takes the target's X and Z but keeps this marker's own height, so the marker stays
			// on the minimap plane.
			transform.position = new Vector3(target.transform.position.x,transform.position.y , target.transform.position.z);
		}
	}
}
