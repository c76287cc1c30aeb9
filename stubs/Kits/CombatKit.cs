// Stand-in for the third-party RPG combat kit that the hero scripts build on (not the kit itself):
// its components with the fields and methods the game's scripts use; fields keep what they are
// given and the methods do their plain work.
using UnityEngine;

public class AttackTriggerC : MonoBehaviour
{
    public bool Fireball = true;
    public string JoystickOnOff = "10";
    public GameObject mainModel;
    public Transform attackPoint;
}

public class StatusC : MonoBehaviour
{
    public int health = 100, maxHealth = 100, mana = 100, maxMana = 100, exp, maxExp = 100, level = 1;
    public int addAtk, addMatk;
    public Transform deathBody;
    public bool dead;

    public void Death()
    {
        health = 0;
        dead = true;
        if (deathBody) Instantiate(deathBody, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    public void Revive()
    {
        health = maxHealth;
        dead = false;
    }
}

public class BulletStatusC : MonoBehaviour
{
    public int atk, matk;
    public string shooterTag;
    public GameObject shooter;

    public void Setting(int atk, int matk, string tag, GameObject owner)
    {
        this.atk = atk;
        this.matk = matk;
        shooterTag = tag;
        shooter = owner;
    }
}

public class AIfriendC : MonoBehaviour
{
    public Transform followTarget;
    public bool allowFollowing;
    public AudioClip hurtVoice;
    public AudioClip[] attackVoice = new AudioClip[1];
    public GameObject mainModel;
    public Animator animator;
    public AnimationClip[] attackAnimation = new AnimationClip[1];
    public Transform attackPrefab;
    public float approachDistance = 2;
}

public class PlayerMecanimAnimationC : MonoBehaviour
{
    public Animator animator;
}

public class CharacterMotorC : MonoBehaviour
{
    public class Movement
    {
        public float gravity = 30;
    }
    public Movement movement = new Movement();
}

public class PlayerInputControllerC : MonoBehaviour
{
    public float stamina = 100;
    public bool eats;
}

public class PlayerEmptyHandedAttack : MonoBehaviour
{
    public Animator anim;
}
