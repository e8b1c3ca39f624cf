using UnityEngine;

public class SpawnArea : MonoBehaviour
{
    public GameObject[] prefabToSpawn;
    public int prefabSpawnable;

    public float minSize;
    public float maxSize;

    private float xRange;
    private float zRange;


    // Start is called before the first frame update
    void Start()
    {
        // The scale doubles as the area size: scale 10 on x gives positions within 5 units either
        // side of the centre.
        xRange = gameObject.transform.localScale.x;
        zRange = gameObject.transform.localScale.z;
        RandomSpawn();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fonction RandomSpawn qui permet d'instancier la bonne quantité de prefab choisi
    /// et leur donne des caractéristiques et une position aléatoires
    /// </summary>
    private void RandomSpawn()
    {

        for (int s = 0; s < prefabSpawnable; s++)
        {
           //Prefab aléatoire
            int index = Random.Range(0, prefabToSpawn.Length);

            //Bonne taille
            float size = Random.Range(minSize, maxSize);

            //Bonne position
            float x = Random.Range( this.transform.position.x-xRange/2, this.transform.position.x+xRange/2 );
            float z = Random.Range( this.transform.position.z-zRange/2, this.transform.position.z+zRange/2 );
            // Spawns always sit at height zero, whatever the area's own height.
            GameObject gateau = Instantiate(prefabToSpawn[index], new Vector3(x,0,z), Quaternion.identity);
            // One size on all three axes keeps each object uniformly scaled.
            gateau.transform.localScale = new Vector3(size, size, size);
        }

        
    }





}
