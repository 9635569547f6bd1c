/*
 * Runs the main menu: each mouse click, or touch that began this frame, is raycast from this
 * object's camera and handled according to the name of the object it hits. Start hides the
 * loading-bar group. Pressing Start plays a sound, then half a second later hides the menu
 * buttons, shows the bar and begins loading the next scene asynchronously. Once loading is under
 * way, Update shrinks the bar and prints a percentage from the load progress. The static IsSoundOn
 * flag carries the sound setting across scenes and drives AudioListener.volume.
 */
using UnityEngine;
using PRIDALIN;

public class StartScript : MonoBehaviour
{
    public AudioClip PlaySound;
    public bool nextlevel = false;
    public TextMesh progressText;
    private AsyncOperation async;
    public float prog;
    public GameObject LoadingBar;
    public Vector3 XFactor;

    public bool Expands = false;
    public GameObject SettingBtn;

    public GameObject HiddenMask;
    public GameObject PlayBtn;
    public GameObject MusicBtn;
    public GameObject Morebtn;
    public GameObject Shopbtn;
    public GameObject Skull;

    /// <summary>
    /// Static, so the sound choice outlives scene loads; IsMusicOn is copied from it every frame.
    /// </summary>
    static public bool IsSoundOn = true;
    public bool IsMusicOn = false;

    void Awake()
    {
        // Runs before Start and applies the stored setting; the DontRequireReceiver option keeps
        // MusicOn from raising an error if nothing handles it.
        IsMusicOn = IsSoundOn;
        if (IsSoundOn)
        {
            AudioListener.volume = 1;
            MusicBtn.SendMessage("MusicOn", SendMessageOptions.DontRequireReceiver);
        }
        else if (!IsSoundOn)
        {
            AudioListener.volume = 0;
        }

    }
    void Start()
    {

        XFactor.x = 0;
        XFactor.x = LoadingBar.transform.localScale.x;
        if (LoadingBar.activeSelf)
        {
            LoadingBar.SetActive(false);
            HiddenMask.SetActive(false);
            Skull.SetActive(false);

        }
    }
    void Update()
    {
        IsMusicOn = IsSoundOn;
        if (nextlevel)
        {
            XFactor.x = LoadingBar.transform.localScale.x;
            progressText.text = "Loading: " + Mathf.Ceil(async.progress * 100) + "%";
            // AsyncOperation.progress runs from 0 to 1, and the bar's x scale is 0.2 minus
            // percent/500: 0% gives 0.2, 50% gives 0.1 and 100% gives 0.
            XFactor.x = Mathf.Ceil(async.progress * 100) / 500;
            XFactor.x = 0.2f - XFactor.x; 
            // The y and z scale come from the XFactor field as set in the inspector, not from the
            // bar itself.
            LoadingBar.transform.localScale = XFactor;

        }
        if (InputX.GetMouseButtonDown(0) || (InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // The ray uses InputX.mousePosition even for touches, and GetComponent requires this
            // object to carry a Camera.
            Ray ray = GetComponent<Camera>().ScreenPointToRay(InputX.mousePosition);

            var hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
            {
                Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);
                if (hit.transform.gameObject.name == "Start")
                {
                    GetComponent<AudioSource>().PlayOneShot(PlaySound);
                    // Delay lets the click sound play before the menu is hidden and loading
                    // begins; a second tap replaces the pending call, so loading starts once.
                    CancelInvoke("InvokerAfterSound");
                    Invoke("InvokerAfterSound", 0.5f);
                }
                if (hit.transform.gameObject.name == "Music")
                {
                    // IsSoundOn stays true until OnSoundClick runs 0.2 s later, so the unmute
                    // branch below is skipped on this same tap.
                    if (IsSoundOn)
                    {
                        GetComponent<AudioSource>().PlayOneShot(PlaySound);
                        AudioListener.volume = 0;
                        Invoke("OnSoundClick", 0.2f);
                    }
                    if(!IsSoundOn)
                    {
                        AudioListener.volume = 1;
                        MusicBtn.SendMessage("MusicOn");
                        IsSoundOn = true;
                    }
                }
                if (hit.transform.gameObject.name == "Setting")
                {
                    GetComponent<AudioSource>().PlayOneShot(PlaySound);
                    // The collider is off for 0.3 s, so taps during that window can't toggle the
                    // settings panel again.
                    SettingBtn.GetComponent<Collider>().enabled = false;
                    Invoke("ActivateSetting", 0.3f);
                    if (!Expands)
                    {
                        SettingBtn.SendMessage("Activate");
                        Expands = true;
                    }
                    else if (Expands)
                    {
                        SettingBtn.SendMessage("Deactivate");
                        Expands = false;
                    }

                }
                if (hit.transform.gameObject.name == "More")
                {
                    GetComponent<AudioSource>().PlayOneShot(PlaySound);
                    Invoke("OnClickMore", 1f);
                }
                if (hit.transform.gameObject.name == "Shop")
                {
                    GetComponent<AudioSource>().PlayOneShot(PlaySound);
                }

            }
        }
    }

    void InvokerAfterSound()
    {
        SettingBtn.SetActive(false);
        PlayBtn.SetActive(false);
        if (MusicBtn.activeSelf)
        {
            MusicBtn.SetActive(false);
        }
        if (Morebtn.activeSelf)
        {
            Morebtn.SetActive(false);
        }
        if (Shopbtn.activeSelf)
        {
            Shopbtn.SetActive(false);
        }
        LoadingBar.SetActive(true);
        HiddenMask.SetActive(true);
        Skull.SetActive(true);
        LoadNextLevel(1);
    }

    void ActivateSetting()
    {
        SettingBtn.GetComponent<Collider>().enabled = true;

    }
    /// <summary>
    /// Setting nextlevel makes Update begin reading async, so async has to be assigned before the
    /// flag is set.
    /// </summary>
    public void LoadNextLevel(int LevelNo)
    {
        LevelNo = 1;
        async = Application.LoadLevelAsync("#2WeaponSelection"); //Loading LEVEL #2
        nextlevel = true;
    }
    void OnClickMore()
    {
    }
    void OnSoundClick()
    {
        MusicBtn.SendMessage("MusicOff");
        IsSoundOn = false;
    }
}
