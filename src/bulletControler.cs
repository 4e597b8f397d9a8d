/*
 * Runs the player's shot, from starting a run to scoring birds. A touch on the "toucharea"
 * collider starts a run: it hides UI, slides the upgrade panel away and plays the shoot animation.
 * Once bulletUp turns true, the bullet launches upward a single time. The run ends when the
 * rounded height passes gm.qurrentLength, or when the kill count reaches gm.qurrrentStrength. Each
 * hit bird adds its DataBase points to the stored "qmoney", doubled once a bonus bird has been
 * hit. BulletDown sends the bullet back down and adds that total to gm.qurrentmoney.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Object = System.Object;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using UnityEngine.UI;


public class bulletControler : MonoBehaviour
{
    public static bulletControler Instance { get; set; }
    
    private Rigidbody2D bulletRb;
    public GameObject bulletObj;

    Vector2 startPos, endPos, direction;
    float touchTimeStart, touchTimeFinish, timeInterval;

    public Animator playerAnimator;
    
    public ParticleSystem b1ParticleLuncher;
    public ParticleSystem b2particleluncher;
    public ParticleSystem b3particleluncher;
    public ParticleSystem b4particleluncher;
    public ParticleSystem b5particleluncher;
    public ParticleSystem b6particleluncher;
    public ParticleSystem b7particleluncher;
    public ParticleSystem bonusParticle;

    public Text Distancetxt;

    public float distance;
    private int maxDistance;

    [Range(0f, 10f)]
    public float throwForce;

    public bool bulletUp = false;
    public bool gameIsRunning = false;

    private bool vibrate;
    
    
    public GameManager gm;
    public BirdController bc;

    public GameObject upgradepanel;
    public RectTransform upgradePanelRectTransform;
    public GameObject gameOverpanel;
    public GameObject OfflineEarningpanel;
    
    GameObject canvasObject;
    private Text pointTextPrefab;
    private Text killedBirdCountTxt;
    public Text moneyTxt;
    private Button strengthCountBtn;
    
    public bool bonus = false;
    int birdMaxCount;
    int killedBirdCount;
    private float money;
    private bool firstShootDone = false;
    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, not Awake, so Instance stays null until this object's Start has run.
        Instance = this;
        pointTextController.Initialize();
        bulletRb = GetComponent<Rigidbody2D>();
        // Matches the position restored by ResetValues.
        transform.position = new Vector3(0, 1.53f, 2);
        canvasObject = GameObject.Find("Canvas");
        // These lookups go by exact object name and need each object present in the scene when
        // Start runs.
        killedBirdCountTxt = GameObject.Find("killedBirdCountTxt").GetComponent<Text>();
        strengthCountBtn = GameObject.Find("BtnStrength").GetComponent<Button>();
        
        birdMaxCount = gm.qurrrentStrength;
        pointTextPrefab = GameObject.Find("PointTxt").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        //mobile input
        if (Input.touchCount >= 1 )
        {
            // Only the first touch, on the frame it begins, and only while no run is active, can
            // start a run.
            if (Input.GetTouch(0).phase == TouchPhase.Began && !gameIsRunning)
            {
                // A zero-direction raycast reports the collider lying under the touch point.
                RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position),Vector2.zero);
                
                // An open offline-earnings or game-over panel blocks starting a run.
                if (hitInfo.collider != null && !OfflineEarningpanel.activeSelf && !gameOverpanel.activeSelf)
                {
                    if (hitInfo.transform.gameObject.tag == "toucharea")
                    {
                        gameIsRunning = true;
                        gm.moneyTxt.gameObject.SetActive(false);
                        gm.DIsableUiBtnAndpanel();
                        // Tweens the upgrade panel to x -1300 over one second, moving it out of
                        // view.
                        upgradePanelRectTransform.DOAnchorPos(new Vector2(-1300, 579.2f),1f );
                        playerAnimator.SetTrigger("shoot");
                    }
                }
                
                
            }
        }
        // checkin bullet state
        if (bulletUp && !firstShootDone)
        {
            bulletObj.SetActive(true);
            // Straight upward at throwForce, which the inspector limits to 0 to 10.
            bulletRb.velocity = new Vector2(0, throwForce);
            playerAnimator.SetTrigger("idle");
            firstShootDone = true;
        }
        
        // Once the rounded height passes the upgraded length, the run ends, once.
        distance = Mathf.Round(transform.position.y);
        // Rounding means a height of 12.4 counts as 12 and does not pass a length of 12, while
        // 12.6 counts as 13 and ends the run. gameIsRunning is cleared first, so GameOver fires
        // once.
        if (distance > gm.qurrentLength && gameIsRunning)
        {
            gameIsRunning = false;
            gm.GameOver();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        // Birds score only while a run is active.
        if ((collision.gameObject.tag == "b1" || collision.gameObject.tag == "b2" || collision.gameObject.tag == "b3" || collision.gameObject.tag == "b4" ||
            collision.gameObject.tag == "b5" || collision.gameObject.tag == "b6"  || collision.gameObject.tag == "b7bonus") && gameIsRunning)
        {
            // The flag stays set for all later hits until the strength limit clears it. It is set
            // before the lookup, so the bonus bird itself scores 220 doubled to 440.
            if (collision.gameObject.tag == "b7bonus")
            {
                bonus = true;
            }
            
            float incomeAdd = DataBase.Instance.getPoint(collision.gameObject.tag);
            if (bonus ==true)
            {
                // For example, a b1 worth 15 scores 30 while the bonus flag is on.
                incomeAdd = incomeAdd * 2;
            }

            PlayerPrefs.SetFloat("qmoney", PlayerPrefs.GetFloat("qmoney", 0) + incomeAdd);

            pointTextController.CreateFloatingText(incomeAdd.ToString(), collision.gameObject.transform);

            // The on-screen text holds the running count. Convert.ToInt32 throws if that text is
            // not an integer.
            killedBirdCount = Convert.ToInt32(killedBirdCountTxt.text) + 1;
            killedBirdCountTxt.text = killedBirdCount.ToString();

            // Equality means the run ends exactly on the hit that reaches the strength value.
            // Clearing gameIsRunning stops any further scoring.
            if (killedBirdCount == gm.qurrrentStrength)
            {
                gameIsRunning = false;
                bonus = false;
                gm.GameOver();
            }

            if (gm.checkVibrate())
            {
                Handheld.Vibrate();
                Debug.Log("vibrate");
            }
            // Searches the scene for an AudioManager on every hit.
            FindObjectOfType<AudioManager>().Play("Dead");
            
            // The tag checks below still work because an inactive object keeps its tag.
            collision.gameObject.SetActive(false);
            
            
            // Each effect is moved to the bullet's position before playing. The bonus effect plays
            // alongside it while the bonus flag is set.
            if (collision.gameObject.tag=="b1")
            {
                b1ParticleLuncher.transform.position = transform.position;
                b1ParticleLuncher.Play();
                if (bonus == true)
                {
                    bonusParticle.transform.position = transform.position;
                    bonusParticle.Play();
                }
            }else if (collision.gameObject.tag == "b2")
            {
                b2particleluncher.transform.position = transform.position;
                b2particleluncher.Play();
                if (bonus == true)
                {
                    bonusParticle.transform.position = transform.position;
                    bonusParticle.Play();
                }
            }else if (collision.gameObject.tag == "b3")
            {
                b3particleluncher.transform.position = transform.position;
                b3particleluncher.Play();
                if (bonus == true)
                {
                    bonusParticle.transform.position = transform.position;
                    bonusParticle.Play();
                }
            }else if (collision.gameObject.tag == "b4")
            {
                b4particleluncher.transform.position = transform.position;
                b4particleluncher.Play();
                if (bonus == true)
                {
                    bonusParticle.transform.position = transform.position;
                    bonusParticle.Play();
                }
            }else if (collision.gameObject.tag=="b5")
            {
                b5particleluncher.transform.position = transform.position;
                b5particleluncher.Play();
                if (bonus == true)
                {
                    bonusParticle.transform.position = transform.position;
                    bonusParticle.Play();
                }
            }else if(collision.gameObject.tag == "b6")
            {
                b6particleluncher.transform.position = transform.position;
                b6particleluncher.Play();
                if (bonus == true)
                {
                    bonusParticle.transform.position = transform.position;
                    bonusParticle.Play();
                }
            }else if (collision.gameObject.tag == "b7bonus")
            {
                b7particleluncher.transform.position = transform.position;
                b7particleluncher.Play();
                bonusParticle.transform.position = transform.position;
                bonusParticle.Play();
            }
        }

        // Stops the bullet on ground contact whether or not a run is active.
        if (collision.gameObject.tag == "ground")
        {
            bulletRb.velocity = new Vector2(0, 0);
        }
    }

    /// <summary>
    /// Pushes the bullet to z 5 and sends it down at 13 times throwForce, for example -65 with a
    /// force of 5. It adds the whole stored "qmoney" total, which is not cleared here, to the
    /// manager's money.
    /// </summary>
    public void BulletDown()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 5);
        bulletRb.velocity = new Vector2(0, -throwForce * 13);
        bulletUp = false;

        gm.qurrentmoney += PlayerPrefs.GetFloat("qmoney", 0);
    }

    public void DisableBoxCollider2d()
    {
    }

    /// <summary>
    /// Unity calls this while the pointer drags over the bullet's collider. The z of 10 sets the
    /// depth used to convert the screen point to world space.
    /// </summary>
    private void OnMouseDrag()
    {
        var MousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
        var bulletPosition = Camera.main.ScreenToWorldPoint(MousePos);
        var currentPos = transform.position;
        currentPos.x = bulletPosition.x;

        // Keeps the bullet between x -2.7 and 2.7 and leaves y and z unchanged.
        currentPos.x = Mathf.Clamp(bulletPosition.x, -2.7f, 2.7f);
        transform.position = currentPos;
    }

    public void deactivateUpgradePanel()
    {
        upgradepanel.SetActive(false);
    }

    /// <summary>
    /// Restores the pre-run state and start position but leaves scoring and bonus fields as they
    /// are.
    /// </summary>
    public void ResetValues()
    {
        gameIsRunning = false;
        bulletUp = false;
        transform.position = new Vector3(0, 1.53f, 2);
    }
}
