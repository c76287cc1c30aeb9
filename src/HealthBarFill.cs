/*
 * When a collider with the name checked below enters this trigger, its AI starts following the
 * hero held by FlameThrough on this object. Its map marker is hidden and the QuestManager is told.
 */
using UnityEngine;

public class HealthBarFill : MonoBehaviour
{
	QuestManager QuestM;
	public HealthBarFill ()
	{
	}
	void Start ()
	{
		QuestM=FindObjectOfType(typeof(QuestManager)) as QuestManager;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name=="Arrisa")
		{
			print("ok");
			other.gameObject.GetComponent<AIfriendC>().followTarget=GetComponent<FlameThrough>().Hero.transform;
			other.gameObject.GetComponent<AIfriendC>().allowFollowing=true;
			other.gameObject.GetComponent<MapMarker>().isActive=false;
			QuestM.targetKilled(other.gameObject);
		}
	}
	
	void Update ()
	{
	}
}
