/*
 * Plays the AudioSource on the scene object named Canvas whenever this GameObject's Button is
 * clicked; the click listener is added in Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ClickSound : MonoBehaviour
{
    private GameObject canvas;
    Button button { get { return GetComponent<Button>(); } }
    void Start()
    {
        canvas = GameObject.Find("Canvas");
        button.onClick.AddListener(() => { PlaySound();});
    }

    void PlaySound()
    {
        canvas.GetComponent<AudioSource>().Play();
    }
}
