/*
 * Keeps the camera orbiting a player object at a fixed offset, turned about the vertical axis by
 * on-screen left and right buttons. Button handlers set inputValue, and each frame Update rotates
 * the offset by it, repositions the camera and aims it at the player. ResetTransorm restores the
 * saved position and sets resetCam, which stops Update from moving the camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CameraController : MonoBehaviour
{
    public GameObject player;
    private Vector3 offset;
    private Vector3 camPos; 
    private Vector3 savedOffset;
    public float cameraTurnSpeed = 8.0f;
    internal bool resetCam = false;

    public Text secondTEsxt;
    public Text showText;

    public float moveSpeed;
    public float getBackSpeed;

    private bool rightPressed = false;
    private bool leftPressed = false;
    private float inputValue;
    private int direction = 0;

    

    void Start()
    {
        // The saved slider value replaces the default turn speed only when save data exists.
        if (DataSave.allLevelsSaveData != null)
        {
            cameraTurnSpeed = DataSave.allLevelsSaveData.CameraSlider;
        }
        
        // Offset comes from where the camera and player start in the scene.
        offset = transform.position - player.transform.position;
        savedOffset = offset;

        camPos = transform.localPosition;
    }

    private void Update()
    {
        if (resetCam == false)
        {
            if (rightPressed == true && leftPressed == true)
            {
                direction = 0;
            }
            
            // Degrees turned per frame are inputValue times cameraTurnSpeed, e.g. 0.26 × 8 = 2.08.
            Quaternion camTurnAngle = Quaternion.AngleAxis(inputValue * cameraTurnSpeed, Vector3.up); //angle, the amount of turn in terms of degree, Vector.up is the axis around which we're going to turn
            offset = camTurnAngle * offset;
            transform.localEulerAngles = new Vector3(inputValue, 0, 0);
            transform.position = player.transform.position + offset;
            LookAtPlayer();

        }
    }
    public void ResetTransorm()
    {
       transform.position = camPos;
        offset = savedOffset;
        LookAtPlayer();
        resetCam = true;
    }
    public void SaveCameraPosition()
    {
        savedOffset = offset;
        
       // The reset position is stored relative to the checkpoint-tagged object, not the player.
       camPos = GameObject.FindGameObjectWithTag("SaveCheckPoint").transform.position + offset;
        
    }
    public void LookAtPlayer()
    {
        
        transform.LookAt(player.transform);
        // Pitches the camera 12.366 degrees upward after aiming, so the player sits lower in view.
        transform.Rotate(-12.366f, 0 , 0);
    }

   

    public void RightButton_Down()
    {
        rightPressed = true;
        direction = 1;
        // Each press adds one frame's step, e.g. 0.016 × 8 = 0.128, and the step stays constant
        // while held.
        inputValue += Time.deltaTime * direction * cameraTurnSpeed;
        inputValue = Mathf.Clamp(inputValue, -0.26f, 0.26f);
    }
    public void RightButton_Up()
    {
        rightPressed = false;
        direction = 0;
        inputValue =  0;
    }
    public void LeftButton_Down()
    {
        leftPressed = true;
        direction = -1;
        inputValue += Time.deltaTime * direction * cameraTurnSpeed;
        inputValue = Mathf.Clamp(inputValue, -0.26f, 0.26f);
    }
    public void LeftButton_Up()
    {
        leftPressed = false;
        direction = 0;
        inputValue = 0;
    }
}
