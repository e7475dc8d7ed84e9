using UnityEngine;

/// <summary>
/// Places ten copies of route 10 units apart along x, starting 10 units from this object.
/// </summary>
public class TestAutoGenerate : MonoBehaviour
{
    public GameObject route;
    // Use this for initialization
    void Start()
    {
        float x = 10f;
        for (int i = 0; i < 10; i++)
        {
            var offset = new Vector3(x, 0, 0);
            Instantiate(route, transform.position + offset, transform.rotation);
            x += 10f;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
