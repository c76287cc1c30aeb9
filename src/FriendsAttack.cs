/*
 * Sets up two companion characters at Start and keeps them apart each frame. Start hides every
 * model of both friends. Attack then picks the voice set from mainmenu.choice and, for the Count
 * value, activates one model per friend and points its AI, animator, death body, attack clip,
 * attack prefab and approach distance at that model. Counts 0 to 2 give both friends the bullet
 * attack with approach distance 15, and counts 3 to 5 the melee attack with distance 3; any other
 * Count leaves both with no visible model. Update pushes Friend1 away whenever it comes within 5
 * units of Friend2.
 */
using UnityEngine;

public class FriendsAttack : MonoBehaviour {
	public GameObject Friend1;
	public GameObject Friend2;
	public Transform AttackPrefabFlamethrough;
	public Transform AttackPrefabUpToDownFlame;
	public Transform AttackPrefabBlastFlame;
	public int Count;

	public GameObject[] Friend1Models;
	public GameObject[] Friend2Models;
	public Animator[] Friend1Anim;
	public Animator[] Friend2Anim;
	public Transform[] Friend1DeathBody;
	public Transform[] Friend2DeathBody;
	public AnimationClip[] FireAnimation;
	public AnimationClip[] PunchAnimation;
	public Transform Melee;
	public Transform Bullet;

	void Start () {
		// Hiding every model first means only the one Attack activates will be visible.
		for(int i=0;i<Friend1Models.Length;i++)
		{
			Friend1Models[i].SetActive(false);
		}
		for(int i=0;i<Friend2Models.Length;i++)
		{
			Friend2Models[i].SetActive(false);
		}
		Attack();
	}
	void Attack()
	{
		// Array.Copy with length 1 copies only element 0 of the source into element 0 of the
		// friend's attackVoice, so that array must already have at least one slot. Choice values
		// other than 0 and 1 leave both voices as they were.
		if(mainmenu.choice==0)
		{
			Friend1.GetComponent<AIfriendC>().hurtVoice=GetComponent<PlayerOn>().RobotHurtSound;
			Friend2.GetComponent<AIfriendC>().hurtVoice=GetComponent<PlayerOn>().RobotHurtSound;
			System.Array.Copy(GetComponent<PlayerOn>().RobotAttackSound, Friend1.GetComponent<AIfriendC>().attackVoice,1);
			System.Array.Copy(GetComponent<PlayerOn>().RobotAttackSound, Friend2.GetComponent<AIfriendC>().attackVoice,1);
		}
		if(mainmenu.choice==1)
		{
			Friend1.GetComponent<AIfriendC>().hurtVoice=GetComponent<PlayerOn>().MonsterHurtSound;
			Friend2.GetComponent<AIfriendC>().hurtVoice=GetComponent<PlayerOn>().MonsterHurtSound;
			System.Array.Copy(GetComponent<PlayerOn>().MonsterAttackSound, Friend1.GetComponent<AIfriendC>().attackVoice,1);
			System.Array.Copy(GetComponent<PlayerOn>().MonsterAttackSound, Friend2.GetComponent<AIfriendC>().attackVoice,1);
		}
		// Unity's object-to-bool conversion makes this true when either friend is assigned.
		if(Friend1||Friend2==true)
		{
			// Each Count gives the two friends different model indices, so they never look alike:
			// Count 0 uses Friend1 index 1 and Friend2 index 2, Count 1 uses 2 and 0, and Count 2
			// uses 0 and 1. The model, animator and death-body arrays share this indexing, so each
			// needs entries up to index 5, the highest one used below.
			if(Count==0)
			{
				Friend1Models[1].gameObject.SetActive(true);
				Friend1.GetComponent<AIfriendC>().mainModel=Friend1Models[1];
				Friend1.GetComponent<AIfriendC>().animator=Friend1Anim[1];
				Friend1.GetComponent<StatusC>().deathBody=Friend1DeathBody[1];
				// Only the first fire clip is copied, into slot 0 of the friend's attack
				// animations.
				System.Array.Copy(FireAnimation, Friend1.GetComponent<AIfriendC>().attackAnimation,1);
				Friend1.GetComponent<AIfriendC>().attackPrefab=Bullet;
				Friend1.GetComponent<AIfriendC>().approachDistance=15f;
				Friend2Models[2].gameObject.SetActive(true);
				Friend2.GetComponent<AIfriendC>().mainModel=Friend2Models[2];
				Friend2.GetComponent<AIfriendC>().animator=Friend2Anim[2];
				Friend2.GetComponent<StatusC>().deathBody=Friend2DeathBody[2];
				System.Array.Copy(FireAnimation, Friend2.GetComponent<AIfriendC>().attackAnimation,1);
				Friend2.GetComponent<AIfriendC>().attackPrefab=Bullet;
				Friend2.GetComponent<AIfriendC>().approachDistance=15f;
			}
			
			if(Count==1)
			{
				Friend1Models[2].gameObject.SetActive(true);
				Friend1.GetComponent<AIfriendC>().mainModel=Friend1Models[2];
				Friend1.GetComponent<AIfriendC>().animator=Friend1Anim[2];
				Friend1.GetComponent<StatusC>().deathBody=Friend1DeathBody[2];
				System.Array.Copy(FireAnimation, Friend1.GetComponent<AIfriendC>().attackAnimation,1);
				Friend1.GetComponent<AIfriendC>().attackPrefab=Bullet;
				Friend1.GetComponent<AIfriendC>().approachDistance=15f;
				Friend2Models[0].gameObject.SetActive(true);
				Friend2.GetComponent<AIfriendC>().mainModel=Friend2Models[0];
				Friend2.GetComponent<AIfriendC>().animator=Friend2Anim[0];
				Friend2.GetComponent<StatusC>().deathBody=Friend2DeathBody[0];
				System.Array.Copy(FireAnimation, Friend2.GetComponent<AIfriendC>().attackAnimation,1);
				Friend2.GetComponent<AIfriendC>().attackPrefab=Bullet;
				Friend2.GetComponent<AIfriendC>().approachDistance=15f;
			}
			if(Count==2)
			{
				Friend1Models[0].gameObject.SetActive(true);
				Friend1.GetComponent<AIfriendC>().mainModel=Friend1Models[0];
				Friend1.GetComponent<AIfriendC>().animator=Friend1Anim[0];
				Friend1.GetComponent<StatusC>().deathBody=Friend1DeathBody[0];
				System.Array.Copy(FireAnimation, Friend1.GetComponent<AIfriendC>().attackAnimation,1);
				Friend1.GetComponent<AIfriendC>().attackPrefab=Bullet;
				Friend1.GetComponent<AIfriendC>().approachDistance=15f;
				Friend2Models[1].gameObject.SetActive(true);
				Friend2.GetComponent<AIfriendC>().mainModel=Friend2Models[1];
				Friend2.GetComponent<AIfriendC>().animator=Friend2Anim[1];
				Friend2.GetComponent<StatusC>().deathBody=Friend2DeathBody[1];
				System.Array.Copy(FireAnimation, Friend2.GetComponent<AIfriendC>().attackAnimation,1);
				Friend2.GetComponent<AIfriendC>().attackPrefab=Bullet;
				Friend2.GetComponent<AIfriendC>().approachDistance=15f;
			}
			// Counts 3 to 5 rotate the melee models the same way: Friend1 and Friend2 get 4 and 5,
			// then 5 and 3, then 3 and 4. They use the punch clip and the melee prefab, with
			// approach distance 3 instead of 15.
			if(Count==3)
			{
				Friend1Models[4].gameObject.SetActive(true);
				Friend1.GetComponent<AIfriendC>().mainModel=Friend1Models[4];
				Friend1.GetComponent<AIfriendC>().animator=Friend1Anim[4];
				Friend1.GetComponent<StatusC>().deathBody=Friend1DeathBody[4];
				System.Array.Copy(PunchAnimation, Friend1.GetComponent<AIfriendC>().attackAnimation,1);
				Friend1.GetComponent<AIfriendC>().attackPrefab=Melee;
				Friend1.GetComponent<AIfriendC>().approachDistance=3f;
				Friend2Models[5].gameObject.SetActive(true);
				Friend2.GetComponent<AIfriendC>().mainModel=Friend2Models[5];
				Friend2.GetComponent<AIfriendC>().animator=Friend2Anim[5];
				Friend2.GetComponent<StatusC>().deathBody=Friend2DeathBody[5];
				System.Array.Copy(PunchAnimation, Friend2.GetComponent<AIfriendC>().attackAnimation,1);
				Friend2.GetComponent<AIfriendC>().attackPrefab=Melee;
				Friend2.GetComponent<AIfriendC>().approachDistance=3f;
			}
			if(Count==4)
			{
				Friend1Models[5].gameObject.SetActive(true);
				Friend1.GetComponent<AIfriendC>().mainModel=Friend1Models[5];
				Friend1.GetComponent<AIfriendC>().animator=Friend1Anim[5];
				Friend1.GetComponent<StatusC>().deathBody=Friend1DeathBody[5];
				System.Array.Copy(PunchAnimation, Friend1.GetComponent<AIfriendC>().attackAnimation,1);
				Friend1.GetComponent<AIfriendC>().attackPrefab=Melee;
				Friend1.GetComponent<AIfriendC>().approachDistance=3f;
				Friend2Models[3].gameObject.SetActive(true);
				Friend2.GetComponent<AIfriendC>().mainModel=Friend2Models[3];
				Friend2.GetComponent<AIfriendC>().animator=Friend2Anim[3];
				Friend2.GetComponent<StatusC>().deathBody=Friend2DeathBody[3];
				System.Array.Copy(PunchAnimation, Friend2.GetComponent<AIfriendC>().attackAnimation,1);
				Friend2.GetComponent<AIfriendC>().attackPrefab=Melee;
				Friend2.GetComponent<AIfriendC>().approachDistance=3f;
			}
			if(Count==5)
			{
				Friend1Models[3].gameObject.SetActive(true);
				Friend1.GetComponent<AIfriendC>().mainModel=Friend1Models[3];
				Friend1.GetComponent<AIfriendC>().animator=Friend1Anim[3];
				Friend1.GetComponent<StatusC>().deathBody=Friend1DeathBody[3];
				System.Array.Copy(PunchAnimation, Friend1.GetComponent<AIfriendC>().attackAnimation,1);
				Friend1.GetComponent<AIfriendC>().attackPrefab=Melee;
				Friend1.GetComponent<AIfriendC>().approachDistance=3f;
				Friend2Models[4].gameObject.SetActive(true);
				Friend2.GetComponent<AIfriendC>().mainModel=Friend2Models[4];
				Friend2.GetComponent<AIfriendC>().animator=Friend2Anim[4];
				Friend2.GetComponent<StatusC>().deathBody=Friend2DeathBody[4];
				System.Array.Copy(PunchAnimation, Friend2.GetComponent<AIfriendC>().attackAnimation,1);
				Friend2.GetComponent<AIfriendC>().attackPrefab=Melee;
				Friend2.GetComponent<AIfriendC>().approachDistance=3f;
			}
		}
	}
	void Update () {
		// Runs only while both friends exist.
		if(Friend1&&Friend2==true)
		{
			float dist = Vector3.Distance(Friend1.transform.position,Friend2.transform.position);
			// Friend1 is placed exactly 5 units from Friend2 along the line between them: with
			// Friend2 at the origin and Friend1 at (3,0,0), Friend1 moves to (5,0,0). If the two
			// positions coincide, normalized gives a zero vector and Friend1 lands on Friend2's
			// position.
			if(dist <= 5)
			{
				Friend1.transform.position=(Friend1.transform.position-Friend2.transform.position).normalized*5+Friend2.transform.position;
			}
		}
	}
}
