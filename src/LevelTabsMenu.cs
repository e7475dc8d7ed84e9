/*
 * Switches between the four level tabs, indexed 0 to 3. Each click handler swaps the tab sprites
 * so only the chosen tab looks pressed, activates its plane and deactivates the rest, whitens the
 * saved stars for that difficulty, and enables level buttons. A level's button becomes
 * interactable when the level before it has an Image at full alpha on its first child's first
 * child. Start opens the easy tab, and every click also requests a new banner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelTabsMenu : MonoBehaviour
{
    public GameObject[] Tabs;
    public GameObject[] Planes;
    public Sprite ImageButtonUp;
    public Sprite ImageButtonDown;

    public GameObject[] TytorialStars;
    public GameObject[] EasyStars;
    public GameObject[] MediumStars;
    public GameObject[] HardStars;

    private void Start()
    {
        // Easy is the default tab on entry.
        EasyClick();
    }

    public void TytorialClick()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        Tabs[0].gameObject.GetComponent<Image>().sprite = ImageButtonDown;
        ChangeTabsImageToUp(0);

        // GameObject.Find returns only active objects, so the plane is activated before the panel
        // is looked up by name.
        Planes[0].gameObject.SetActive(true);
        ChangePlane(0);
        PutStars(DataSave.allLevelsSaveData.TytorialsSaveData, TytorialStars);
        var levelParent = GameObject.Find("TytorialPanel").transform;
        for (int i = 0; i < levelParent.childCount; i++)
        {
            var level = levelParent.GetChild(i);
            var lockAlphaImage = level.GetChild(0).GetChild(0).GetComponent<Image>();
            // Alpha must equal 1 exactly, and the i + 1 bound keeps the last level from reaching
            // past the child list; e.g. an opaque image on level 1 enables level 2. Buttons are
            // only ever enabled here, never disabled.
            if (lockAlphaImage.color.a == 1 && i + 1 < levelParent.childCount)
            {
                levelParent.GetChild(i + 1).GetComponent<Button>().interactable = true;
            }
        }

    }
    public void EasyClick()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        Tabs[1].gameObject.GetComponent<Image>().sprite = ImageButtonDown;
        ChangeTabsImageToUp(1);

        Planes[1].gameObject.SetActive(true);
        ChangePlane(1);
        PutStars(DataSave.allLevelsSaveData.EasySaveData, EasyStars);
        var levelParent = GameObject.Find("EasyPanel").transform;
        for (int i = 0; i < levelParent.childCount; i++)
        {
            var level = levelParent.GetChild(i);
            var lockAlphaImage = level.GetChild(0).GetChild(0).GetComponent<Image>();
            if (lockAlphaImage.color.a == 1 && i + 1 < levelParent.childCount)
            {
                levelParent.GetChild(i + 1).GetComponent<Button>().interactable = true;
            }
        }
    }

    public void MediumClick()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        Tabs[2].gameObject.GetComponent<Image>().sprite = ImageButtonDown;
        ChangeTabsImageToUp(2);

        Planes[2].gameObject.SetActive(true);
        ChangePlane(2);
        PutStars(DataSave.allLevelsSaveData.MediumSaveData, MediumStars);
        var levelParent = GameObject.Find("MediumPanel").transform;
        for (int i = 0; i < levelParent.childCount; i++)
        {
            var level = levelParent.GetChild(i);
            var lockAlphaImage = level.GetChild(0).GetChild(0).GetComponent<Image>();
            if (lockAlphaImage.color.a == 1 && i + 1 < levelParent.childCount)
            {
                levelParent.GetChild(i + 1).GetComponent<Button>().interactable = true;
            }
        }
    }

    public void HardClick()
    {
        GoogleMobileAdsDemoScript.RequestBanner();
        Tabs[3].gameObject.GetComponent<Image>().sprite = ImageButtonDown;
        ChangeTabsImageToUp(3);

        Planes[3].gameObject.SetActive(true);
        ChangePlane(3);
        PutStars(DataSave.allLevelsSaveData.HardSaveData, HardStars);
        var levelParent = GameObject.Find("HardPanel").transform;
        for (int i = 0; i < levelParent.childCount; i++)
        {
            var level = levelParent.GetChild(i);
            var lockAlphaImage = level.GetChild(0).GetChild(0).GetComponent<Image>();
            if (lockAlphaImage.color.a == 1 && i + 1 < levelParent.childCount)
            {
                levelParent.GetChild(i + 1).GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// Index i of the save list lines up with starsType[i], and for that level the first Stars
    /// images found are whitened. starsType needs an entry for each saved level.
    /// GetComponentsInChildren includes the object itself, so an Image on starsType[i] counts as
    /// index 0. Stars are never reset to grey here.
    /// </summary>
    public void PutStars(List<LevelSaveData> data, GameObject[] starsType)
    {
        if (data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                for (int j = 0; j < data[i].Stars; j++)
                {
                    var childrenImage = starsType[i].GetComponentsInChildren(typeof(Image));
                    Image starImage = childrenImage[j] as Image;
                    starImage.color = new Color(1, 1, 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// Resets every other tab to the raised sprite; the caller has already set the chosen tab to
    /// the pressed sprite.
    /// </summary>
    void ChangeTabsImageToUp(int selectedTab)
    {
        for (int i = 0; i < Tabs.Length; i++)
        {
            if (i != selectedTab)
            {
                Tabs[i].gameObject.GetComponent<Image>().sprite = ImageButtonUp;
            }
        }
    }

    /// <summary>
    /// Deactivates every plane except the chosen one, which the caller has already activated.
    /// </summary>
    void ChangePlane(int selectedPlane)
    {
        for (int i = 0; i < Planes.Length; i++)
        {
            if (i != selectedPlane)
            {
                Planes[i].gameObject.SetActive(false);
            }
        }
    }
}
