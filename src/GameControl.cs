/*
 * Keeps one GameControl across scenes as the shared record of the current level's type, number,
 * score, stars and time. LevelSaveData holds one level's stored result.
 */
using Assets.Scripts.Constants;
using Assets.Scripts.TypeOfBallsThatCanDestWalls;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameControl : MonoBehaviour
{
    public static GameControl control;
    public string TypeOfLevels;
    public int score;
    public int levelNumber;
    public int stars;
    public float minutes;
    public float seconds;

    void Awake()
    {
        DontDestroyOnLoad(this);
        if (control == null)
        {
            control = this;
            // Scene names must look like "Level_3": the text after the first underscore parses to
            // 3.
            levelNumber = int.Parse(SceneManager.GetActiveScene().name.Split(new char[] { '_' })[1]); 
        }
        else
        {
            Destroy(gameObject);      
        }
    }
}

[System.Serializable]
public class LevelSaveData
{
    public int Score;
    public float Minutes;
    public float Seconds;
    public int Stars;
}
