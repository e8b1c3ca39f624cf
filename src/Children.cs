using UnityEngine;

public class Children : MonoBehaviour
{

    private GameManager GM;

    private SphereCollider trigger;


    // Start is called before the first frame update
    void Start()
    {
        trigger = GetComponent<SphereCollider>();
        GM = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }






    private void OnTriggerEnter(Collider other)
    {
        // Only the player's contact counts; destroying the object afterwards keeps each child from
        // being reported again.
        if (other.gameObject.tag == "Player")
        {
            GM.DiscoverChildren();
            Destroy(this.gameObject);
        }
    }


}
