using UnityEngine;

public class AdsInGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Runs once per load of this object, so each scene asks for a new banner.
        GoogleMobileAdsDemoScript.RequestBanner();
    }

   
}
