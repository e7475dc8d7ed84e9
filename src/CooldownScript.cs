/*
 * Runs a three-second start countdown. The coroutine shows 3, 2 and 1 one second apart and
 * decrements count after each wait. Meanwhile Update keeps the player's Rigidbody frozen until
 * count reaches zero, then unfreezes it, hides the text and clears isActiveCooldown. While
 * OpitonMenu reports a pause, Update does nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CooldownScript : MonoBehaviour
{

    private int count = 3;
    public bool isActiveCooldown = true;
    public Text textCountDown;
    public GameObject player;
    public OpitonMenu OpitonMenu;

    void Start()
    {
        StartCoroutine("CountDownTxt");
    }

    void Update()
    {
        if (!OpitonMenu.IsPaused)
        {
            if (count > 0)
            {
                player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            }
            else
            {
                player.GetComponent<Rigidbody>().constraints  &= ~RigidbodyConstraints.FreezeAll;

                textCountDown.gameObject.SetActive(false);
                isActiveCooldown = false;
            }
        }
    }

    IEnumerator CountDownTxt()
    {
        textCountDown.gameObject.SetActive(true);
        textCountDown.text = "3";
        // After the third wait count is 0, which Update treats as the end of the countdown; the
        // text shows 1 until Update hides it.
        yield return new WaitForSeconds(1);
        count--;
        textCountDown.text = "2";
        yield return new WaitForSeconds(1);
        count--;
        textCountDown.text = "1";
        yield return new WaitForSeconds(1);
        count--;
    }
}
