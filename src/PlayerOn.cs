/*
 * Binds the Hero to the character chosen by Count. Start first copies the Count-th entries of
 * Players, Anim and PlayersDeadBody into the Hero's attack, animation, status and attack-script
 * components. It then sets a fixed show/hide layout on the TouchController of Cfpp and enables the
 * empty-handed attack.
 */
using UnityEngine;
using System.Linq.Expressions;

public class PlayerOn : MonoBehaviour {
    public GameObject QuestM;
    public GameObject[] Players;
    public Animator[] Anim;
    public Transform[] PlayersDeadBody;
    /// <summary>
    /// Shared index into Players, Anim and PlayersDeadBody; each array must have an entry here, or
    /// playerOn throws an IndexOutOfRangeException.
    /// </summary>
    public int Count;
    public GameObject Hero;
    public GameObject Cfpp;
    public GameObject FlyinginButton;

    public AudioClip RobotHurtSound;
    public AudioClip MonsterHurtSound;
    public AudioClip[] RobotAttackSound;
    public AudioClip[] MonsterAttackSound;
    public Texture2D FireButton;
    public Texture2D MultiplefireButton;
    public Texture2D SmashButton;

    public AnimationClip LookUp;
    public AnimationClip LookDown;
    public GameObject AttackPointUp;
    public GameObject AttackPointDown;


    // Use this for initialization
    void Start () {
        playerOn();
        // Zones 0, 4, 7, 10 and 11 are hidden and 1, 2, 3, 5 and 6 shown; zones 8 and 9 are not
        // touched here.
        Cfpp.GetComponent<TouchController>().touchZones[0].Hide(true);
        Cfpp.GetComponent<TouchController>().touchZones[1].Show(true);
        Cfpp.GetComponent<TouchController>().touchZones[2].Show(true);
        Cfpp.GetComponent<TouchController>().touchZones[3].Show(true);
        Cfpp.GetComponent<TouchController>().touchZones[4].Hide(true);
        Cfpp.GetComponent<TouchController>().touchZones[5].Show(true);
        Cfpp.GetComponent<TouchController>().touchZones[6].Show(true);
         Cfpp.GetComponent<TouchController>().touchZones[7].Hide(true);
        Cfpp.GetComponent<TouchController>().touchZones[10].Hide(true);
        Cfpp.GetComponent<TouchController>().touchZones[11].Hide(true);

        Hero.GetComponent<PlayerEmptyHandedAttack>().enabled = true;
    }

    void playerOn()
    {
        if(Hero)
        {
            Hero.GetComponent<AttackTriggerC>().mainModel = Players[Count];
            Hero.GetComponent<PlayerMecanimAnimationC>().animator = Anim[Count];
            Hero.GetComponent<StatusC>().deathBody = PlayersDeadBody[Count];
            Hero.GetComponent<PlayerEmptyHandedAttack>().anim = Anim[Count];
            Hero.GetComponent<PlayerAttackMultiple>().anim = Anim[Count];
            

        }
    }
	
	// Update is called once per frame
	void Update () {
    }

}
