/*
 * Keeps the score in static fields that other scripts use. A bump adds 100. Finishing adds ten per
 * whole second between startTime and endTime, then stores the score as the last score and in a
 * five-entry table in PlayerPrefs. Start must run first, to zero the fields and find the text
 * label. Nothing is scored in the "testdrive" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Points : MonoBehaviour {
    public static int points;
    public static float startt;
    public static float endt;
    public static Text tekst;
	// Use this for initialization
	void Start () {
        points = 0;
        startt = 0;
        endt = 0;
        tekst = GameObject.Find("PointsText").GetComponent<Text>();
	}
	
    public static void addBumpPoints()
    {
        if (Application.loadedLevelName == "testdrive")
        {
            return;
        }

        points += 100;
        tekst.text = "Points: " + points;
    }

    public static void addFinishPoints()
    {
        if (Application.loadedLevelName == "testdrive")
        {
            return;
        }

        // Each time is truncated before subtracting: start 3.7 and end 45.2 give (45 - 3) * 10 =
        // 420.
        points += ((int)endt - (int)startt) * 10;
        tekst.text = "Points: " + points;

        PlayerPrefs.SetInt("lastscore", points);

        // The top five are kept in descending order in score0..score4, with 0 marking an empty
        // slot. The score goes above the first lower entry, and the rest shift down, dropping
        // score4.
        for (int i = 0; i < 5; i++)
        {
            int score = PlayerPrefs.GetInt("score" + i);
            // With a table of 900, 500, 300, 0, 0 and 600 points, slot 1 gets 600 and 500 and 300
            // move down; a tie goes below the equal entry.
            if (points > score && score != 0)
            {
                PlayerPrefs.SetInt("score" + i, points);
                for (int j = i + 1; j < 5; j++)
                {
                    int oldscore = PlayerPrefs.GetInt("score" + j);
                    PlayerPrefs.SetInt("score" + j, score);
                    score = oldscore;
                }
                PlayerPrefs.Save();
                break;
            }
            else if (score == 0)
            {
                PlayerPrefs.SetInt("score" + i, points);
                PlayerPrefs.Save();
                break;
            }
        }

        PlayerPrefs.Save();
    }

    public static void startTime() {
        startt = Time.time;
    }

    public static void endTime()
    {
        endt = Time.time;
    }

	private void updateText () {
	
	}
}
