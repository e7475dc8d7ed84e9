/*
 * Controls the rolling ball: each frame it is pushed the way the camera faces, and triggers handle
 * pickups, checkpoints and body-material changes. Falling below DeadZone, or hitting a wrong wall
 * through SpawnNewWall, runs WaitForSec. That respawns the ball at the last checkpoint and empties
 * a heart, or shows DeadPanel when none remain. Leaving the finish line freezes the ball and rates
 * the run in stars from score and time. It also advances the type's unlock counter on a first
 * clear and stores the run in DataSave's list for that type if it beats the saved one.
 */
using Assets.Scripts.Constants;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerControler : MonoBehaviour
{
    public GameObject mainCamera;
    public TextMeshProUGUI score;
    public float speed = 1f;

    public List<RawImage> liveImages;
    public List<Texture> textureImages;
    /// <summary>
    /// Height at or below which LateUpdate treats the ball as fallen.
    /// </summary>
    public int DeadZone = -10;
    /// <summary>
    /// Switched on one at a time: the first in Start, each next one when the previous is reached.
    /// </summary>
    public List<GameObject> CheckPoints;
    public AudioClip soundForPickUp;
    public AudioClip soundForCheckPoint;
    /// <summary>
    /// Full points available in the level and the target time in seconds; CalculateStars splits
    /// each into quarters.
    /// </summary>
    public int ScoreInLevel;
    public int SecondsCanPassLevel;
    public string typeOfLevel;
    public int numberOfLevel;
    public GameObject FinishPanel;
    public GameObject DeadPanel;
    public GameObject DeactivateButtons;

    private Rigidbody rigidBody;
    private bool disableMovement;
    /// <summary>
    /// Respawn point: the start position until a checkpoint replaces it.
    /// </summary>
    private Vector3 firstPosition;
    private CameraController camController;
    private int currentScore;
    private int counterCheckPoints;
    /// <summary>
    /// Last material taken from a ChangeBody trigger, reused by the ability button.
    /// </summary>
    private Material materialToChange;
    private Material materialOnStart;



    // Use this for initialization
    void Start()
    {
        AutoQualitySettings();
        
        // The camera controller is found by object name, while the push direction comes from the
        // mainCamera field.
        camController = GameObject.Find("Main Camera").GetComponent<CameraController>();
        rigidBody = GetComponent<Rigidbody>();
        firstPosition = transform.position;
        if (CheckPoints.Count > 0)
        {
            CheckPoints.First().gameObject.SetActive(true);
        }
        // Renderer.material returns this renderer's own instance, which WaitToChangeMaterial puts
        // back after an ability ends.
        materialOnStart = this.GetComponent<Renderer>().material;
        // These override the number GameControl parsed from the scene name, so the inspector
        // values decide the type and level used by the unlock checks.
        GameControl.control.TypeOfLevels = typeOfLevel;
        GameControl.control.levelNumber = numberOfLevel;
    }


    // Update is called once per frame
    void Update()
    {
        if (!disableMovement)
        {
            // The forward push is scaled by frame time and turned into camera space, so the ball
            // always accelerates the way the camera looks.
            Vector3 push = new Vector3(0f, 0, speed * Time.deltaTime);
            Vector3 direction = mainCamera.transform.TransformDirection(push);
            rigidBody.AddForce(direction);
        }

    }

    void LateUpdate()
    {
        // WaitForSec moves the ball to firstPosition before its first yield, so this check fails
        // on the next frame and one fall costs one life.
        if (transform.position.y <= DeadZone)
        {
            StartCoroutine("WaitForSec");
        }
    }

    void OnTriggerExit(Collider collision)
    {
        // The finish counts when the ball leaves the trigger, not when it enters it.
        if (collision.gameObject.CompareTag("FinishLine"))
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            disableMovement = false;
            // The score must be stored first, since CalculateStars reads it from GameControl.
            GameControl.control.score = currentScore;
            GameControl.control.stars = CalculateStars();
            if (GameControl.control.stars > 0)
            {

                // At a type's last level, the first clear locks the finish panel's Next level.
                var nextLevelButton = FinishPanel.gameObject.transform.Find("PlayButton").GetComponent<Button>();
                // Each case advances the type's unlock counter only on a first clear, because a
                // list shorter than levelNumber has no entry for this level yet. For example, with
                // two Easy entries, clearing level 3 advances LastPlayedEasyLevel, while replaying
                // level 2 does not.
                switch (GameControl.control.TypeOfLevels)
                {
                    case TypesOfLevels.Tytorial:
                        {
                            if (DataSave.allLevelsSaveData.TytorialsSaveData.Count < GameControl.control.levelNumber)
                            {
                                if (DataSave.allLevelsSaveData.LastPlayedTutorialLevel + 1 > NumberOfLevelsByType.NumOfTytorialsLevels)
                                {
                                    nextLevelButton.interactable = false;
                                }
                                else
                                {
                                    DataSave.allLevelsSaveData.LastPlayedTutorialLevel += 1;
                                }
                            }
                            break;
                        }
                    case TypesOfLevels.Easy:
                        {
                            if (DataSave.allLevelsSaveData.EasySaveData.Count < GameControl.control.levelNumber)
                            {
                                // The bound is the cumulative level count through this type,
                                // matching the shared numbering of the counters.
                                if (DataSave.allLevelsSaveData.LastPlayedEasyLevel + 1 > NumberOfLevelsByType.NumOfEasyLevels
                                    + NumberOfLevelsByType.NumOfTytorialsLevels)
                                {
                                    nextLevelButton.interactable = false;
                                }
                                else
                                {
                                    DataSave.allLevelsSaveData.LastPlayedEasyLevel += 1;
                                }
                            }

                            break;
                        }
                    case TypesOfLevels.Medium:
                        {
                            if (DataSave.allLevelsSaveData.MediumSaveData.Count < GameControl.control.levelNumber)
                            {
                                if (DataSave.allLevelsSaveData.LastPlayedMediumLevel + 1 > NumberOfLevelsByType.NumOfMediumLevels
                                    + NumberOfLevelsByType.NumOfEasyLevels + NumberOfLevelsByType.NumOfTytorialsLevels)
                                {
                                    nextLevelButton.interactable = false;
                                }
                                else
                                {
                                    DataSave.allLevelsSaveData.LastPlayedMediumLevel += 1;
                                }
                            }
                            break;
                        }
                    case TypesOfLevels.Hard:
                        {
                            if (DataSave.allLevelsSaveData.HardSaveData.Count < GameControl.control.levelNumber)
                            {
                                if (DataSave.allLevelsSaveData.LastPlayedHardLevel + 1 > NumberOfLevelsByType.NumOfHardLevels
                                                        + NumberOfLevelsByType.NumOfMediumLevels
                                   + NumberOfLevelsByType.NumOfEasyLevels
                                   + NumberOfLevelsByType.NumOfTytorialsLevels)
                                {
                                    nextLevelButton.interactable = false;
                                }
                                else
                                {
                                    DataSave.allLevelsSaveData.LastPlayedHardLevel += 1;
                                }
                            }
                            break;
                        }
                }

            }


            // This parse of the scene name, not GameControl.levelNumber, picks the 1-based slot in
            // the type's list.
            var levelNumber = int.Parse(SceneManager.GetActiveScene().name.Split(new char[] { '_' })[1]);
            LevelSaveData levelSave = new LevelSaveData()
            {
                Score = currentScore,
                Stars = GameControl.control.stars,
                Minutes = GameControl.control.minutes,
                Seconds = GameControl.control.seconds
            };

            if (GameControl.control.TypeOfLevels == TypesOfLevels.Tytorial)
            {
                var tytorialsData = DataSave.allLevelsSaveData.TytorialsSaveData;
                // An existing entry is replaced only by more stars, or by equal stars with a
                // higher score: a saved 2 stars and 100 points loses to 2 stars and 120 but not to
                // 1 star and 500.
                if (tytorialsData.Count >= levelNumber)
                {
                    if (tytorialsData[levelNumber - 1].Stars < GameControl.control.stars ||
                        (tytorialsData[levelNumber - 1].Stars <= GameControl.control.stars &&
                        tytorialsData[levelNumber - 1].Score < GameControl.control.score))
                    {
                        DataSave.allLevelsSaveData.TytorialsSaveData[levelNumber - 1] = levelSave;
                    }
                }
                else
                {
                    // Add appends, so the entry lands at index levelNumber - 1 only when every
                    // earlier level of this type already has one.
                    DataSave.allLevelsSaveData.TytorialsSaveData.Add(levelSave);
                }

            }
            else if (GameControl.control.TypeOfLevels == TypesOfLevels.Easy)
            {
                var easyData = DataSave.allLevelsSaveData.EasySaveData;
                if (easyData.Count >= levelNumber)
                {
                    if (easyData[levelNumber - 1].Stars < GameControl.control.stars ||
                        (easyData[levelNumber - 1].Stars <= GameControl.control.stars &&
                        easyData[levelNumber - 1].Score < GameControl.control.score))
                    {
                        DataSave.allLevelsSaveData.EasySaveData[levelNumber - 1] = levelSave;
                    }
                }
                else
                {
                    DataSave.allLevelsSaveData.EasySaveData.Add(levelSave);
                }
            }
            else if (GameControl.control.TypeOfLevels == TypesOfLevels.Medium)
            {
                var mediumData = DataSave.allLevelsSaveData.MediumSaveData;
                if (mediumData.Count >= levelNumber)
                {
                    if (mediumData[levelNumber - 1].Stars < GameControl.control.stars ||
                        (mediumData[levelNumber - 1].Stars <= GameControl.control.stars &&
                        mediumData[levelNumber - 1].Score < GameControl.control.score))
                    {
                        DataSave.allLevelsSaveData.MediumSaveData[levelNumber - 1] = levelSave;
                    }
                }
                else
                {
                    DataSave.allLevelsSaveData.MediumSaveData.Add(levelSave);
                }
            }
            else if (GameControl.control.TypeOfLevels == TypesOfLevels.Hard)
            {
                var hardData = DataSave.allLevelsSaveData.HardSaveData;
                if (hardData.Count >= levelNumber)
                {
                    if (hardData[levelNumber - 1].Stars < GameControl.control.stars ||
                        (hardData[levelNumber - 1].Stars <= GameControl.control.stars &&
                        hardData[levelNumber - 1].Score < GameControl.control.score))
                    {
                        DataSave.allLevelsSaveData.HardSaveData[levelNumber - 1] = levelSave;
                    }
                }
                else
                {
                    DataSave.allLevelsSaveData.HardSaveData.Add(levelSave);
                }


            }



            FinishPanel.gameObject.SetActive(true);
            // With zero stars the panel still opens but its Next button is disabled.
            if (GameControl.control.stars == 0)
            {
                FinishPanel.gameObject.transform.Find("PlayButton").GetComponent<Button>().interactable = false;
            }
        }
    }

    private int CalculateStars()
    {
        // Score quarters use integer division while time quarters use decimal, so a ScoreInLevel
        // of 10 gives a step of 2 and a SecondsCanPassLevel of 10 gives 2.5.
        var chanceByScore = ScoreInLevel / 4;
        var chanceByTimer = (decimal)SecondsCanPassLevel / 4;

        var currentScorePlayer = GameControl.control.score;
        // Minutes and seconds are truncated separately: 2 min 5.9 s counts as 125 s.
        var currentTimeForPlayer = (int)GameControl.control.minutes * 60 + (int)GameControl.control.seconds;
        int starCalculatedByScore = 0;
        int starCalculatedByTime = 0;
        // Score stars: above one quarter gives 1, above half 2, above three quarters 3, otherwise
        // 0; with ScoreInLevel 100, a score of 60 earns 2.
        if (currentScorePlayer > chanceByScore && currentScorePlayer <= chanceByScore * 2)
        {
            starCalculatedByScore = 1;
        }
        else if (currentScorePlayer > chanceByScore * 2 && currentScorePlayer <= chanceByScore * 3)
        {
            starCalculatedByScore = 2;
        }
        else if (currentScorePlayer > chanceByScore * 3)
        {
            starCalculatedByScore = 3;
        }

        // Levels worth at most one point always give 3 score stars, even for a score of zero.
        if (ScoreInLevel <= 1)
        {
            starCalculatedByScore = 3;
        }



        // Time stars use multiples of a quarter of the target: up to 125 % of it earns 3, up to
        // 150 % earns 2, up to 175 % earns 1, and slower earns 0. With a 120 s target, 170 s earns
        // 2.
        if (currentTimeForPlayer > chanceByTimer * 6 && currentTimeForPlayer <= chanceByTimer * 7)
        {
            starCalculatedByTime = 1;
        }
        else if (currentTimeForPlayer > chanceByTimer * 5 && currentTimeForPlayer <= chanceByTimer * 6)
        {
            starCalculatedByTime = 2;
        }
        else if (currentTimeForPlayer <= chanceByTimer * 5)
        {
            starCalculatedByTime = 3;
        }

        // Integer division rounds the average down: 2 and 2 give 2, 2 and 1 give 1, 3 and 0 give
        // 1.
        return (starCalculatedByScore + starCalculatedByTime) / 2;
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("PickUp"))
        {
            // The pickup's own Score value is added and the object hidden, so it cannot be
            // collected twice.
            var scorePoints = other.gameObject.GetComponent<CollectibleObjectsController>().Score;
            currentScore += scorePoints;
            score.text = currentScore.ToString();
            AudioSource.PlayClipAtPoint(soundForPickUp, other.transform.position, 0.7f);            
            other.gameObject.SetActive(false);
        }
        else if (other.gameObject.CompareTag("CheckPoint"))
        {
            // The respawn point comes from the object tagged SaveCheckPoint that
            // FindGameObjectWithTag returns, not from the trigger's own position, and the camera
            // stores its matching pose.
            SavePlayerPosition();
            camController.SaveCameraPosition();
            other.gameObject.SetActive(false);
            // After the last checkpoint the counter passes the list's end and nothing more is
            // activated.
            counterCheckPoints++;
            if (counterCheckPoints < CheckPoints.Count)
            {
                CheckPoints[counterCheckPoints].gameObject.SetActive(true);
            }
            AudioSource.PlayClipAtPoint(soundForCheckPoint, other.transform.position);
        }
        else if (other.gameObject.CompareTag("ChangeBody"))
        {
            // The new material's name is what SpawnNewWall reads to decide which walls the ball
            // breaks.
            materialToChange = other.GetComponent<Renderer>().material;
            this.GetComponent<Renderer>().material = materialToChange;
            other.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Public so SpawnNewWall can start it after hiding the ball; SetActive(true) shows the ball
    /// again, and it stays frozen at the respawn point for one second before control returns.
    /// </summary>
    public IEnumerator WaitForSec()
    {
        this.gameObject.SetActive(true);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        disableMovement = true;
        transform.position = firstPosition;
        camController.ResetTransorm();
        LoseLife();
        yield return new WaitForSeconds(1f);
        GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezeAll;
        disableMovement = false;
        camController.resetCam = false;
    }

    private void SavePlayerPosition()
    {
        firstPosition = GameObject.FindGameObjectWithTag("SaveCheckPoint").transform.position;
    }



    private void LoseLife()
    {
        // Hearts empty from the end of the list; with three hearts, three respawns empty them and
        // the fourth shows DeadPanel and DeactivateButtons instead.
        var imageOnScene = liveImages.LastOrDefault(x => x.texture.name == "heartFill");
        if (imageOnScene != null)
        {
            imageOnScene.texture = textureImages.First(x => x.name == "heartEmpty");
        }
        else
        {
            DeadPanel.gameObject.SetActive(true);
            DeactivateButtons.gameObject.SetActive(true);
        }
    }

    public void ChangeMaterialOnPressAbillityButton()
    {
        // Reapplies the last ChangeBody material for five seconds, after which
        // WaitToChangeMaterial restores the start material.
        this.GetComponent<Renderer>().material = materialToChange;
        StartCoroutine("WaitToChangeMaterial");
    }

    private IEnumerator WaitToChangeMaterial()
    {
        yield return new WaitForSeconds(5f);
        this.GetComponent<Renderer>().material = materialOnStart;
    }

    private void AutoQualitySettings()
    {
        var systemMemorySize = SystemInfo.systemMemorySize;
        // systemMemorySize is in megabytes; below 2000 the quality level at index 2 is set and its
        // expensive changes are applied at once.
        if(systemMemorySize < 2000)
             QualitySettings.SetQualityLevel(2, true);
    }
}
