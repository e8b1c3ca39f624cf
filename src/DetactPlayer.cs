/*
 * Trigger that, when the player enters, clears the linked enemy's chase target, starts the
 * player's mesh turn, ends its run boost, and removes itself.
 */
using UnityEngine;

public class DetactPlayer : MonoBehaviour
{
    [SerializeField]
    private AIEnemy m_myTeddyBear;

    private PlayerController m_playerController;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            m_myTeddyBear.SetPlayer(null);
            m_playerController = other.gameObject.GetComponent<PlayerController>();
            m_playerController.StartCoroutine("RotateMesh");
            m_playerController.SetTimeToRun(false);
            Destroy(gameObject);
        }
    }
}
