/*
 * Handles player health, damage and pickups. GlobalConstant.playerHealth is the shared value that
 * other code changes. Update copies it into HP every frame and, the first time it is zero or
 * below, ends the game and disables the controls. Trigger contacts take away health, refill it
 * from health bags, add random coin amounts and track whether the player is standing at the gun
 * shop.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using HWRWeaponSystem;
using UnityEngine.UI;

public class HealthController : MonoBehaviour
{

    private Animator animator;
    private ThirdPersonUserControl controler;
    public GameObject bloodparticle;
    public Transform particlePos;
    private SoundManger soundManager;
    private GamePlayStore gamePlayStore;
    /// <summary>
    /// Possible coin amounts for a money pickup; one is picked at random for each pickup.
    /// </summary>
    private int[] coins = new int[] {
        20,
        30,
        40
    };
    private bool isDead = false;
    private bool ishited = false;
    public float HP = 100f;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        controler = GetComponent<ThirdPersonUserControl>();
        GlobalConstant.playerHealth = HP;
        soundManager = FindObjectOfType <SoundManger>();
        GlobalConstant.playerHealth = 100f;
        GlobalConstant.isFastRunnig = false;
        gamePlayStore = FindObjectOfType <GamePlayStore>();
    }
    private void PlayerDead()
    {
        animator.SetBool("isDead", true);
        controler.enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        // HP only mirrors the global, so any value set in HP directly is overwritten every frame.
        HP = GlobalConstant.playerHealth;
        // isDead makes the death branch run once, even though health stays at or below zero
        // afterwards.
        if (HP <= 0 && !isDead)
        {
            GlobalConstant.isGameOver = true;
            PlayerDead();
            isDead = true;
            GetComponent<HeadLookController>().enabled = false;
            GetComponent<ThirdPersonUserControl>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EnemyfightingOrgan" && GlobalConstant.isEnemyFight)
        {
            soundManager.PlayerHitedSound();
            print("istriggerCall");
            // Each trigger entry takes one point, so from full health it takes 100 separate
            // contacts to reach zero.
            GlobalConstant.playerHealth -= 1;
            if (WeaponSystem.Pool != null)
            {
                WeaponSystem.Pool.Instantiate(bloodparticle, particlePos.transform.position,
                    particlePos.transform.rotation, 1);
            }
        }
        if (other.gameObject.tag == "healthBag")
        {
            // At full health the bag is not consumed and stays in the scene.
            if (GlobalConstant.playerHealth < 100)
            {
                GlobalConstant.playerHealth = 100f;
                Destroy(other.gameObject);
            }
        }
        if (other.gameObject.tag == "money")
        {
            int t_Coins = Data.Instance.GetCoins();
            // Random.Range with ints excludes its upper bound, so the index is 0 to 2 and the
            // reward is 20, 30 or 40.
            t_Coins += coins [Random.Range(0, coins.Length)];
            Data.Instance.SetCoins(t_Coins);
            gamePlayStore.moneyText.text = Data.Instance.GetCoins() + "";
            Destroy(other.gameObject);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "GunShopingPoint")
        {
            GlobalConstant.isOnGunShopingPoint = true;
        }
    }

    /// <summary>
    /// Leaving any trigger clears the flag, not only the shop trigger; OnTriggerStay sets it again
    /// while the player is still inside.
    /// </summary>
    void OnTriggerExit()
    {
        GlobalConstant.isOnGunShopingPoint = false;
    }

    void RecoverPlayer()
    {
        animator.enabled = true;
        GetComponent<CapsuleCollider>().enabled = true;
        GetComponent<ThirdPersonCharacter>().enabled = true;
        GetComponent<ThirdPersonUserControl>().enabled = true;
    }
}
