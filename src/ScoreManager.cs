/*
 * Keeps the current run's score and stores the best score in PlayerPrefs under HiScore, updating
 * it as soon as the running score passes it.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    int score;

	void Start () 
    {
	    if(!PlayerPrefs.HasKey("HiScore"))
        {
            PlayerPrefs.SetInt("HiScore", 0);
        }

        score = 0;
	}

    public void clearScore()
    {
        score = 0;
    }

    public int getHiScore()
    {
       return PlayerPrefs.GetInt("HiScore");
    }

    public int getScore()
    {
        return score;
    }

    public void addScore()
    {
        score++;
        if (score > PlayerPrefs.GetInt("HiScore")) PlayerPrefs.SetInt("HiScore", score);
    }
}
