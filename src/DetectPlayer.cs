/*
 * Trigger that gives the linked enemy the player as its target, flags the bear's presence, then
 * removes itself.
 */
using UnityEngine;

public class DetectPlayer : MonoBehaviour
{
    [SerializeField]
    private AIEnemy m_myTeddyBear;
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            m_myTeddyBear.SetPlayer(other.gameObject);
            other.gameObject.GetComponent<PlayerController>().SetBearPresence(true);
            Destroy(gameObject);
        }
    }
}
