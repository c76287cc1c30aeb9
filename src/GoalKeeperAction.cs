/*
 * Slides the keeper sideways while the ball is idle. When a kick starts, it picks dive animations
 * from where HitPoint sits, then after five seconds clears them and returns the keeper to its
 * start pose. Allow limits this to one dive per kick.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GoalKeeperAction : MonoBehaviour {

	private QuestManager questM;
	public bool right =true;
	public bool Allow=true;
	public Animator GoalKeeper;
	public GameObject Football;
	public GameObject GoalKeeperStartPosition;
	public Scrollbar Scroll;

	void Start () {
		questM = (QuestManager)FindObjectOfType(typeof(QuestManager));
	}

	void Update () {
		// The keeper moves 0.1 units per frame, not scaled by deltaTime, and stops while
		// BallKick.Allow is false.
		if(right==true && Football.GetComponent<BallKick>().Allow==true){
			transform.position+=new Vector3(0.1f,0,0);

		}
		if(right==false && Football.GetComponent<BallKick>().Allow==true){
			transform.position-=new Vector3(0.1f,0,0);
		}
		if(Football.GetComponent<BallKick>().bKicked && Allow){
			FootballerAction();
		}
		
	}

	void FootballerAction(){
		Allow=false;
		StartCoroutine(Action());
	}

	/// <summary>
	/// A HitPoint x of 292 or less picks Right, x of 297 or more picks Left, and the split between
	/// high and low is at y 4. The middle band picks Up above y 3 and Fwd below it. The bounds are
	/// inclusive, so x 292 with y 4 sets Right, RightDown and Up together.
	/// </summary>
	IEnumerator Action(){
		if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x<=292){
			if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.y>=4){
				GetComponent<Animator>().SetBool("Right",true);
			}
		}

		if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x>=297){
			if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.y>=4){
				GetComponent<Animator>().SetBool("Left",true);
			}
		}

		if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x<=292){
			if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.y<=4){
				GetComponent<Animator>().SetBool("RightDown",true);
			}
		}

		if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x>=297){
			if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.y<=4){
				GetComponent<Animator>().SetBool("LeftDown",true);
			}
		}

		if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x>=292){
			if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x<=297){
				if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.y>=3){
					GetComponent<Animator>().SetBool("Up",true);
				}
			}
		}

		if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x>=292){
			if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.x<=297){
				if(questM.GetComponent<FootBallHitPoint>().HitPoint.transform.position.y<=3){
					GetComponent<Animator>().SetBool("Fwd",true);
				}
			}
		}


		// All six bools are cleared after the wait, whichever of them were set.
		yield return new WaitForSeconds(5);
		GetComponent<Animator>().SetBool("Left",false);
		GetComponent<Animator>().SetBool("Right",false);
		GetComponent<Animator>().SetBool("Up",false);
		GetComponent<Animator>().SetBool("RightDown",false);
		GetComponent<Animator>().SetBool("LeftDown",false);
		GetComponent<Animator>().SetBool("Fwd",false);
		transform.position=GoalKeeperStartPosition.transform.position;
		transform.rotation=GoalKeeperStartPosition.transform.rotation;
		Allow=true;
	}
}
