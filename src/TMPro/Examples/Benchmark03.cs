/*
 * Spawns NumberOfNPC objects in Start, each showing a yellow "@" at font size 96 at the world
 * origin. When SpawnType is 0 each object gets a TextMeshPro component. Any other value gives each
 * object a legacy TextMesh drawn with TheFont. Awake does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType;
        public int NumberOfNPC = 12;
        public Font TheFont;

        void Awake()
        {
            
        }

        // Use this for initialization
        void Start()
        {
            

            // SpawnType never changes inside the loop, so all spawned objects use the same text
            // component, and they all sit at (0, 0, 0) on top of each other.
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro textMeshComponent = go.AddComponent<TextMeshPro>();
                    textMeshComponent.alignment = TextAlignmentOptions.Center;
                    textMeshComponent.fontSize = 96;
                    textMeshComponent.text = "@";
                    // Color32(255, 255, 0, 255) is opaque yellow, the same color used in the
                    // TextMesh branch.
                    textMeshComponent.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // TheFont must be assigned when SpawnType is not 0. Its material goes on the
                    // renderer so the mesh is drawn with that font's texture.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;

                    textMesh.font = TheFont;

                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";

                }
            }

        }


    }
}
