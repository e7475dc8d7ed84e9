/*
 * Acts as a wall trigger that decides from the ball's current material whether the ball breaks
 * through. The ball type is read from the material name and looked up among TypeOfWalls' public
 * list fields. The field chosen is the one whose name, before its first underscore, equals
 * WallTypeName. A listed type swaps the wall for prefabToSpawn. Any other type shatters the ball
 * into a matching broken prefab, then respawns it through PlayerControler.WaitForSec and hides the
 * pieces. Leaving the trigger advances the PassWall name list and disables this trigger.
 */
using Assets.Scripts.TypeOfBallsThatCanDestWalls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class SpawnNewWall : MonoBehaviour
{
    public AudioClip soundToExecuteOnDestroy;
    public GameObject prefabToSpawn;
    public GameObject prefabToDisapier;
    public string WallTypeName;
    public List<GameObject> prefabPlayerDesc;
    public float y;
    public float x;
    public float z;
    public GameObject passWall;
    public float Yrotation = 180;

    /// <summary>
    /// Read only through reflection; its public list fields hold, per wall type, the ball types
    /// that break that wall.
    /// </summary>
    TypeOfWalls typeOfWalls;

    private GameObject spawnedPlayerDest;
    public SpawnNewWall()
    {
        typeOfWalls = new TypeOfWalls();
    }

    void OnTriggerEnter(Collider player)
    {


        // Unity names an instanced material like "Ball_Metal (Instance)", and splitting on
        // underscores and spaces gives "Metal" at index 1.
        string typeOfBall = player.gameObject.GetComponent<Renderer>().material.name.Split(new string[] { "_", " " },
            StringSplitOptions.RemoveEmptyEntries)[1];

        FieldInfo[] fields = typeOfWalls.GetType().GetFields();
        FieldInfo wallField = null;
        // The first field whose name before an underscore equals WallTypeName wins; with no match
        // the list stays empty and no ball breaks this wall.
        foreach (var item in fields)
        {
            if (item.Name.Split(new char[] { '_' })[0] == WallTypeName)
            {
                wallField = item;
                break;
            }
        }
        List<string> ballsThatBreakWall = new List<string>();
        if (wallField != null)
        {
            ballsThatBreakWall = (List<string>)wallField.GetValue(typeOfWalls);
        }

        if (player.gameObject.CompareTag("Player"))
        {
            if (ballsThatBreakWall.Contains(typeOfBall))
            {
                if (prefabToSpawn != null && prefabToDisapier != null)
                {
                    // The replacement spawns at the hidden wall's position plus the x, y and z
                    // offsets, turned Yrotation degrees about the vertical axis.
                    var position = prefabToDisapier.transform.position;
                    if (y != 0 || x != 0 || z != 0)
                    {
                        position.x += x;
                        position.y += y;
                        position.z += z;
                    }
                    Instantiate(prefabToSpawn, position, Quaternion.Euler(0, Yrotation, 0));
                    prefabToDisapier.gameObject.SetActive(false);
                }
                if (soundToExecuteOnDestroy != null)
                {
                    AudioSource.PlayClipAtPoint(soundToExecuteOnDestroy, player.transform.position, 1f);
                }
            }
            else
            {
                // The broken body is the prefab whose name's second underscore-separated part
                // equals the ball type; without one, nothing happens to the ball.
                var destroyedBody = prefabPlayerDesc.FirstOrDefault(prefab => prefab.name.Split(new char[] { '_' })[1] == typeOfBall);
                if (destroyedBody != null)
                {
                    player.gameObject.SetActive(false);
                    spawnedPlayerDest = Instantiate(destroyedBody, player.transform.position, Quaternion.Euler(0, 0, 0));
                    StartCoroutine(waitBeforeRespawn(player));
                }

            }
        }
    }

    /// <summary>
    /// Hides the broken pieces one child at a time, 0.1 s apart, then the whole body.
    /// </summary>
    IEnumerator waitToRemoveOldBody()
    {
        for (int i = 0; i < spawnedPlayerDest.transform.childCount; i++)
        {
            yield return new WaitForSeconds(0.1f);
            spawnedPlayerDest.transform.GetChild(i).gameObject.SetActive(false);
        }
        spawnedPlayerDest.SetActive(false);




    }

    IEnumerator waitBeforeRespawn(Collider player)
    {
        yield return new WaitForSeconds(1f);
        var playerController = player.GetComponent<PlayerControler>();
        // Both coroutines run on this component, because the ball's own object is inactive at this
        // point and could not run one.
        StartCoroutine(playerController.WaitForSec());
        StartCoroutine(waitToRemoveOldBody());
    }     

    void OnTriggerExit(Collider player)
    {
        if (player.gameObject.CompareTag("Player"))
        {
            var pass = passWall.GetComponent<PassWall>();
            if (pass.passWall.Count > 0)
            {
                // Drops the name of the wall just passed so the labels shift forward.
                pass.passWall.RemoveAt(0);
                pass.PutNamesOfWallsText();
            }

            // Disabling the trigger makes each wall act only once.
            this.gameObject.SetActive(false);
        }
    }
}
