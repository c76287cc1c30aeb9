/*
 * Drives HUD fill images from the player's StatusC health, the QuestManager's time value and the
 * player's PlayerInputControllerC stamina, refreshing them every frame in Update. When no player
 * is assigned it finds one by the Player tag. It restores 40 health, capped at maxHealth, when
 * this collider enters a potion trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewHealthBarC : MonoBehaviour
{
    public Image health;

    private float maxHp;

    public Image power;

    public Image stamina;

    private double healthChange;

    public GUIStyle textStyle;

    public GUIStyle hpTextStyle;

    public GameObject player;

    public Vector2 maxHpBarPosition = new Vector2(20f, 20f);

    public Vector2 hpBarPosition = new Vector2(152f, 48f);

    public Vector2 mpBarPosition = new Vector2(152f, 71f);

    public Vector2 expBarPosition = new Vector2(152f, 94f);

    public Vector2 levelPosition = new Vector2(24f, 86f);

    public int maxHpBarWidth = 310;

    public int maxHpBarHeigh = 115;

    public int barHeight = 19;

    public int expBarHeight = 8;

    public float barMultiply = 1.6f;

    /// <summary>
    /// Set in Awake to 100 times barMultiply, which is 160 with the default multiplier.
    /// </summary>
    private float hptext = 100f;

    /// <summary>
    /// Awake runs before Start, so player has already been looked up by tag when maxHealth is read
    /// here.
    /// </summary>
    private void Start()
    {
        this.maxHp = this.player.GetComponent<StatusC>().maxHealth;
    }

    private void Awake()
    {
        if (!this.player)
        {
            this.player = GameObject.FindWithTag("Player");
        }
        this.hptext = 100f * this.barMultiply;
    }

    /// <summary>
    /// Adds amount unless the result would reach maxHealth, in which case health becomes maxHealth;
    /// for example health 80, max 100 and amount 40 gives 100, not 120.
    /// </summary>
    public void increaseHealth(int amount)
    {
        if (this.player.GetComponent<StatusC>().health + amount < this.player.GetComponent<StatusC>().maxHealth)
        {
            this.player.GetComponent<StatusC>().health = this.player.GetComponent<StatusC>().health + amount;
            return;
        }
        this.player.GetComponent<StatusC>().health = this.player.GetComponent<StatusC>().maxHealth;
    }

    private void Update()
    {
        this.power.fillAmount = (float)((FindObjectOfType(typeof(QuestManager)) as QuestManager).getTime() / 100.0);
        // Uses a fixed divisor of 200, so health 100 gives a fill of 0.5.
        this.healthChange = this.player.GetComponent<StatusC>().health / 200.0;
        this.health.fillAmount = (float)this.healthChange;
        // Fills under 0.08, that is health below 16, are drawn as empty.
        if (this.health.fillAmount < 0.08)
        {
            this.health.fillAmount = 0f;
        }
        this.stamina.fillAmount = this.player.GetComponent<PlayerInputControllerC>().stamina / 100f;
    }

    private void OnGUI()
    {
        if (!this.player)
        {
            return;
        }
        float maxHealth = this.player.GetComponent<StatusC>().maxHealth;
        float hpBarWidth = this.player.GetComponent<StatusC>().health * 100f / maxHealth * this.barMultiply;
        float maxMana = this.player.GetComponent<StatusC>().maxMana;
        float mpBarWidth = this.player.GetComponent<StatusC>().mana * 100f / maxMana * this.barMultiply;
        float maxExp = this.player.GetComponent<StatusC>().maxExp;
        float expBarWidth = this.player.GetComponent<StatusC>().exp * 100f / maxExp * this.barMultiply;
        float level = this.player.GetComponent<StatusC>().level;
        int health = this.player.GetComponent<StatusC>().health;
        int mana = this.player.GetComponent<StatusC>().mana;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Matches both the placed object's name and the name Unity gives an instantiated copy.
        if (other.gameObject.name == "PotionC" || other.gameObject.name == "PotionC(Clone)")
        {
            this.increaseHealth(40);
        }
    }
}
