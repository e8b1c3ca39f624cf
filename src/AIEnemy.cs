/*
 * Chases whatever player it has been given and ends the game on contact. Each frame, once
 * SetPlayer supplies a target, it faces the target and moves forward at m_speed per second; with
 * no target it stays still.
 */
using UnityEngine;

public class AIEnemy : MonoBehaviour
{
    [SerializeField]
    private float m_speed;

    private GameObject m_player;

    private GameManager m_gameManager;

    private void Start()
    {
        m_gameManager = FindObjectOfType<GameManager>();
    }

    private void Update()
    {
        Chase();
    }

    public void Chase()
    {
        if (m_player != null)
        {
            transform.LookAt(m_player.transform.position);
            transform.Translate(Vector3.forward * m_speed * Time.deltaTime);
        }
    }
    public void SetPlayer(GameObject player)
    {
        m_player = player;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The loss flag is set before CheckEndGame runs, and the stored player is hidden
            // afterwards.
            m_gameManager.SetLooseGame(true);
            m_gameManager.CheckEndGame();
            if (m_player != null)
            {
                m_player.SetActive(false);
            }       
        }
    }
}
