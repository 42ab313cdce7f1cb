/*
 * Tutorial waypoint trigger: when the player on foot or the player's vehicle enters it, it freezes
 * that body, hides its own map marker, pays an optional coin reward and switches on the next
 * waypoints. The flags decide which entrant counts: passenger pickup, passenger drop and weapon
 * pickup points react only to the "P_Vehicle" tag, and all other points only to "Player". On-foot
 * points pass their sentences to the guide controller and show them. Vehicle points can seat or
 * release a passenger, and weapon points release the frozen vehicle after a timed screen fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideText : MonoBehaviour
{
    public string[] sentenceList;
    public GameObject particle;
    public GuidController guidController;
    public GameObject continubtn;
    public bool isMoneyRecieve;
    public bool isPassengerPoint;
    public bool isPizzaShop;
    public bool isPassengerDrop;
    public bool isFadeScreen;
    public bool isWeaoponPickUpPoint;
    public GameObject[] nextPoint;
    public AIPassenger aiPassenger;
    public FadeInFadeOut fadeInOut;
    private Rigidbody body;
    public bl_MiniMapItem mapIcon;
    public int moneyGive = 200;
    public bool isArrowHide;

    // Use this for initialization
    void Start()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Passenger pickup, passenger drop and weapon pickup points are left to the vehicle.
            if (!isPassengerPoint && !isPassengerDrop && !isWeaoponPickUpPoint)
            {
                mapIcon.HideItem();
                guidController.btnSkip.SetActive(true);
                GlobalConstant.isguide = true;
                other.GetComponent<Animator>().SetFloat("Forward", 0f);
                // Making the player kinematic stops physics movement while the guide text is up;
                // nothing in this class turns it back off.
                other.GetComponent<Rigidbody>().isKinematic = true;
                particle.SetActive(false);
                // Disabling its own sphere collider makes the point fire only once; entering again
                // does nothing.
                GetComponent<SphereCollider>().enabled = false;
                guidController.sentenceList = sentenceList;
                guidController.ShowText();
                other.GetComponent<ArrowManager>().target = nextPoint [0].transform;
                // The reward is a read-add-write on the saved coin total: for example, 1000 coins
                // plus the default 200 stores 1200.
                if (isMoneyRecieve)
                {
                    int t_Coins = Data.Instance.GetCoins();
                    t_Coins += moneyGive;
                    Data.Instance.SetCoins(t_Coins);
                    
                }
                if (nextPoint != null)
                {
                    // Every listed next point is activated at once, while the arrow tracks only
                    // the first entry.
                    for (int i = 0; i <= nextPoint.Length - 1; i++)
                    {
                        nextPoint [i].SetActive(true);
                    }
                }
                if (isPizzaShop)
                {
                    other.GetComponent<ArrowManager>().BagOn();
                }
            }
        }
        if (other.gameObject.tag == "P_Vehicle")
        {
            mapIcon.HideItem();
            if (isPassengerPoint || isPassengerDrop || isWeaoponPickUpPoint)
            {
                if (isWeaoponPickUpPoint)
                {
                    other.GetComponent<CarComponents>().weaponBoxes.SetActive(true);
                    // Only weapon points remember the rigidbody, so only they get it made
                    // non-kinematic again in FadeOut.
                    body = other.GetComponent<Rigidbody>();
                }
                other.GetComponent<Rigidbody>().isKinematic = true;
                particle.SetActive(false);
                GetComponent<SphereCollider>().enabled = false;
                other.GetComponent<Rigidbody>().velocity = Vector3.zero;
                if (isMoneyRecieve)
                {
                    int t_Coins = Data.Instance.GetCoins();
                    t_Coins += moneyGive;
                    Data.Instance.SetCoins(t_Coins);
                    
                }
                if (nextPoint != null)
                {
                    for (int i = 0; i <= nextPoint.Length - 1; i++)
                    {
                        nextPoint [i].SetActive(true);
                    }
                }
                if (isArrowHide)
                {
                    FindObjectOfType<ArrowManager>().arrow.SetActive(false);
                }
                else
                {
                    FindObjectOfType<ArrowManager>().target = nextPoint [0].transform;
                }
                if (isPassengerPoint)
                {
                    GlobalConstant.passengerInCar = true;
                    GlobalConstant.isTagChanged = true;
                    aiPassenger.enabled = true;
                    // The passenger is sent to the second door, seat and handle trigger taken from
                    // the entering vehicle's CarComponents.
                    aiPassenger.doorPoint = other.GetComponent<CarComponents>().door2nd;
                    aiPassenger.sitPoint = other.GetComponent<CarComponents>().sitPoint2;
                    aiPassenger.triggerHandle = other.GetComponent<CarComponents>().handleTrigger2;
                }
                if (isPassengerDrop)
                {
                    
                    // The drop point enables whichever AIPassenger FindObjectOfType returns, not
                    // the aiPassenger field.
                    FindObjectOfType<AIPassenger>().enabled = true;
                    GlobalConstant.passengerInCar = false;
                    GlobalConstant.isTagChanged = false;
                }
                if (isFadeScreen)
                {
                    FadeIn();
                }
            }
        }
    }

    /// <summary>
    /// Fades the screen in and schedules FadeOut by name two seconds later; the string must match
    /// the method name for Invoke to find it.
    /// </summary>
    private void FadeIn()
    {
        fadeInOut.FadeIn();
        Invoke("FadeOut", 2f);
    }

    private void FadeOut()
    {
        fadeInOut.FadeOut();
        // body is set only on weapon pickups, so after other fade points the vehicle stays
        // kinematic.
        if (body != null)
        {
            body.isKinematic = false;
        }
        
    }


}
