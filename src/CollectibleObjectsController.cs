using UnityEngine;

/// <summary>
/// Spins the object 60 degrees per second about its local z axis and, if a Light exists, pulses its
/// range between 1.4 and 1.8.
/// </summary>
public class CollectibleObjectsController : MonoBehaviour
{
    public int Score = 0;
    private bool isHaveHalo = false;

    public float PulsingSpeed = 0.3f;

    private Light haloComponent;

    // Start is called before the first frame update
    void Start()
    {
        haloComponent = gameObject.GetComponent<Light>();
        if (haloComponent != null)
            isHaveHalo = true;
    }

    void Update()
    {
        transform.Rotate(new Vector3(0, 0, -60) * Time.deltaTime);
        if (isHaveHalo)
        {
            haloComponent.range = 1.4f + Mathf.PingPong(Time.time * PulsingSpeed, 1.8f - 1.4f);
        }
       
    }
}
