/*
 * Shows the final score from ScoreScript, keeps the larger of it and the stored HighScore in
 * PlayerPrefs, and stores the coin count under CoinEarned. Each frame it then waits for input:
 * Escape loads scene 0, and a click or touch whose ray lands on PlayAgain or Home loads scene 2 or
 * 0.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public TextMesh FinalScore;
    public TextMesh HighScore;
    public TextMesh TotalCoins;
    public int CurrentScore;
    public int oldScore;
    public int highScore;
    public int CollectedCoins;
    // Use this for initialization
    void Start()
    {
        CurrentScore = ScoreScript.StaticScore;
        FinalScore.text = "YOUR\nSCORE : " + CurrentScore;
        oldScore = PlayerPrefs.GetInt("HighScore");
        // The comparison is strict, so a tie keeps the old best: 50 against a stored 50 takes the
        // else branch, which writes the same 50 back.
        if (CurrentScore > oldScore)
        {
            highScore = CurrentScore;
            HighScore.text = "HIGH\nSCORE " + highScore;
            PlayerPrefs.SetInt("HighScore", highScore);
            PlayerPrefs.Save();
        }
        else
        {
            highScore = oldScore;
            HighScore.text = "HIGH\nSCORE: : " + highScore;
            PlayerPrefs.SetInt("HighScore", highScore);
            PlayerPrefs.Save();
        }
        SaveCoins();
    }

    // Update is called once per frame
    void Update()
    {
        if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }

        // Mouse button 0, or a first touch in its Began phase, counts as a tap; the ray is built
        // from the mouse position in both cases.
        if (PRIDALIN.InputX.GetMouseButtonDown(0) || (PRIDALIN.InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            Ray ray = GetComponent<Camera>().ScreenPointToRay(PRIDALIN.InputX.mousePosition);
            RaycastHit hit = new RaycastHit() ;
            if (Physics.Raycast(ray, out hit))
            {
                Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);

                if (hit.transform.gameObject.name == "PlayAgain")
                {
                    Application.LoadLevel(2);
                }

                if (hit.transform.gameObject.name == "Home")
                {
                    Application.LoadLevel(0);
                }

                if (hit.transform.gameObject.name == "More")
                {
                }
            }

        }
    }
    void SaveCoins()
    {
        CollectedCoins = ScoreScript.Coins;
        // CoinEarned is overwritten with ScoreScript.Coins, not added to, and TotalCoins then
        // shows the value read back from PlayerPrefs.
        PlayerPrefs.SetInt("CoinEarned", CollectedCoins);
        PlayerPrefs.Save();
        TotalCoins.text = "" + PlayerPrefs.GetInt("CoinEarned");
    }

}
