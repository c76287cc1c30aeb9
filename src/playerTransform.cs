/*
 * Switches the controlled Hero between a cowboy on foot and a horse. Fire3 starts HorseOn and
 * Fire4 starts CowBoyOn. Each disables the joystick, clears allcontrols and plays a one-second run
 * of a separate horse model that Update moves forward. It then swaps the model and animator used
 * by AttackTriggerC and PlayerMecanimAnimationC and restores controls. Update also reapplies the
 * touch-zone layout every frame from Flying, PlayerOnTank and allcontrols, so those flags alone
 * decide which zones show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class playerTransform : MonoBehaviour { 

    public GameObject Cowboy;
    public GameObject[] CowBoy;
    public GameObject Horse;
    public GameObject Hero;

    public GameObject MainCamera;
    public GameObject playercfpp;
    public GameObject joystick;

    public bool TankToplayer;
    /// <summary>
    /// True while riding the horse; Update uses it to choose the mounted layout (zones 7 and 8)
    /// over the on-foot one (zones 0, 1 and 6).
    /// </summary>
    public bool PlayerOnTank;
    public GameObject tankPosition;
    public bool EnemyAttack;
    public Animator horseanim;
    public Animator cowboyanim;
    public GameObject flyingbutton;


    /// <summary>
    /// Animate makes Update move a transition model. horseinout picks which one: false moves
    /// horseinmodel, true moves horseoutmodel.
    /// </summary>
    public bool Animate;
    public bool horseinout;
    /// <summary>
    /// While false, Update hides zones 0, 1, 6, 7 and 8 and the flying button every frame. Both
    /// coroutines clear it for their one-second transition.
    /// </summary>
    public bool allcontrols;
    public GameObject horseinmodel;
    public GameObject[] horseinselectmodel; 
    public GameObject horseoutmodel;
    public GameObject[] horseoutselectmodel;
    public GameObject Horsein;
    public GameObject Horseout;
    // Use this for initialization
    void Start () {
        Animate = false;
        horseinout = false;

        PlayerOnTank = false;
        allcontrols = true;
        playercfpp.GetComponent<TouchController>().touchZones[0].Show(true);
        playercfpp.GetComponent<TouchController>().touchZones[1].Show(true);
        playercfpp.GetComponent<TouchController>().touchZones[6].Show(true);

        playercfpp.GetComponent<TouchController>().touchZones[7].Hide(true);
        playercfpp.GetComponent<TouchController>().touchZones[8].Hide(true);

        EnemyAttack = false;
    }
	
    void Update()
    {
        if(allcontrols == false)
        {
            flyingbutton.gameObject.SetActive(false);
            playercfpp.GetComponent<TouchController>().touchZones[0].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[1].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[6].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[7].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[8].Hide(true);
        }

        // When flying, zones 0, 6 and 7 are hidden while 1 and 8 keep their last state. Both
        // branches below need Flying false, so neither shows them again in flight.
        if (Hero.GetComponent<flying>().Flying == true && allcontrols == true)
         {
            playercfpp.GetComponent<TouchController>().touchZones[6].Hide(true);
             playercfpp.GetComponent<TouchController>().touchZones[7].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[0].Hide(true);
        }

        // When not flying and controls are on, exactly one of these two branches runs, chosen by
        // PlayerOnTank.
        if (Hero.GetComponent<flying>().Flying == false && PlayerOnTank == false && allcontrols == true)
        {
            playercfpp.GetComponent<TouchController>().touchZones[0].Show(true);
            playercfpp.GetComponent<TouchController>().touchZones[1].Show(true);
            playercfpp.GetComponent<TouchController>().touchZones[6].Show(true);
            playercfpp.GetComponent<TouchController>().touchZones[7].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[8].Hide(true);
        }

        if (Hero.GetComponent<flying>().Flying == false && PlayerOnTank == true && allcontrols == true)
        {
            playercfpp.GetComponent<TouchController>().touchZones[0].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[1].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[6].Hide(true);
            playercfpp.GetComponent<TouchController>().touchZones[7].Show(true);
            playercfpp.GetComponent<TouchController>().touchZones[8].Show(true);
        }

        if (CFInput.GetButtonDown("Fire3"))
        {
            StartCoroutine(HorseOn()); 
        }

        if(CFInput.GetButtonDown("Fire4"))
        {
            StartCoroutine(CowBoyOn());
        }

        if(Animate == true && horseinout == true)
        {
            horseoutmodel.gameObject.SetActive(true);
            // gameplay.count picks the variant, so CowBoy, horseinselectmodel and
            // horseoutselectmodel each need an entry at that index.
            horseoutselectmodel[gameplay.count].gameObject.SetActive(true);
            horseoutmodel.GetComponent<Animator>().SetBool("run", true);
             // Moves the model 4 units per second along its own forward axis, about 4 units over
             // the one-second wait.
             horseoutmodel.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
        }

        if(Animate == true && horseinout == false)
        {   
            horseinmodel.gameObject.SetActive(true);
            horseinselectmodel[gameplay.count].gameObject.SetActive(true);
            horseinmodel.GetComponent<Animator>().SetBool("run", true);
             horseinmodel.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
        }
    }

    IEnumerator HorseOn()
    {
        joystick.gameObject.SetActive(false);
        allcontrols = false;
        Animate = true;
        horseinout = false;
        // Placing the run-in model at the Horsein marker first makes every transition start from
        // the same spot.
        horseinmodel.transform.position = Horsein.transform.position;
        yield return new WaitForSeconds(1f);

        Hero.GetComponent<AttackTriggerC>().mainModel = Horse; 
        Hero.GetComponent<PlayerMecanimAnimationC>().animator = horseanim;

        Cowboy.gameObject.SetActive(false);
        CowBoy[gameplay.count].gameObject.SetActive(false);
        Horse.gameObject.SetActive(true);

        flyingbutton.gameObject.SetActive(true);
        // With PlayerOnTank and allcontrols both true, Update's mounted branch keeps zones 7 and 8
        // shown from here on.
        PlayerOnTank = true;
        allcontrols = true;

        Hero.GetComponent<AttackTriggerC>().mainModel = Horse;
        Hero.GetComponent<PlayerMecanimAnimationC>().animator = horseanim;
        playercfpp.GetComponent<TouchController>().touchZones[0].Hide(true);
        playercfpp.GetComponent<TouchController>().touchZones[1].Hide(true);
        playercfpp.GetComponent<TouchController>().touchZones[6].Hide(true);

        playercfpp.GetComponent<TouchController>().touchZones[7].Show(true);
        playercfpp.GetComponent<TouchController>().touchZones[8].Show(true);

          joystick.gameObject.SetActive(true);
           // Clearing Animate stops Update from moving the model, which is then hidden with its
           // variant.
           Animate = false;
           horseinout = false;
          horseinmodel.gameObject.SetActive(false);
        horseinselectmodel[gameplay.count].gameObject.SetActive(false);

    }

    IEnumerator CowBoyOn()
    {
        joystick.gameObject.SetActive(false);

        allcontrols = false;
        Animate = true;
        horseinout = true;

        // The horse is hidden and the cowboy shown before the wait, while the run-out model plays;
        // the Hero's model and animator switch only after it.
        Horse.gameObject.SetActive(false);
        Cowboy.gameObject.SetActive(true);
        CowBoy[gameplay.count].gameObject.SetActive(true);
        horseoutmodel.transform.position = Horseout.transform.position;
        yield return new WaitForSeconds(1f);

        // The cowboy variant chosen by gameplay.count becomes the attack model, with cowboyanim as
        // the animator.
        Hero.GetComponent<AttackTriggerC>().mainModel = CowBoy[gameplay.count];
        Hero.GetComponent<PlayerMecanimAnimationC>().animator = cowboyanim;

        flyingbutton.gameObject.SetActive(false);
        PlayerOnTank = false;
        allcontrols = true;
        playercfpp.GetComponent<TouchController>().touchZones[0].Show(true);
        playercfpp.GetComponent<TouchController>().touchZones[1].Show(true);
        playercfpp.GetComponent<TouchController>().touchZones[6].Show(true);
        playercfpp.GetComponent<TouchController>().touchZones[7].Hide(true);
        playercfpp.GetComponent<TouchController>().touchZones[8].Hide(true);

        joystick.gameObject.SetActive(true);
           Animate = false;
           horseinout = false;
           horseoutmodel.gameObject.SetActive(false);
        horseoutselectmodel[gameplay.count].gameObject.SetActive(false);

    }

}
