/*
 * Obstacle that freezes the player until m_maxStopTime has elapsed, and plays its animation for
 * the player or the enemy. Trigger entries store the colliding component before delegating to
 * Obstacles.
 */
using UnityEngine;

public class LogWood : Obstacles
{
    [SerializeField]
    private float m_stopTime;

    [SerializeField]
    private float m_maxStopTime;

    [SerializeField]
    private Animation m_animation;

    private PlayerController m_player;

    private AIEnemy m_enemy;
    private void Start()
    {
        
    }

    private void Update()
    {
        // The timer is written back each frame because FalseUpdate returns the new value rather
        // than changing the field.
        m_stopTime = FalseUpdate(m_stopTime, m_maxStopTime, m_player);       
    }

    public override void ObstacoleCollision(PlayerController player, Animation animation, AIEnemy enemy)
    {

        // The recorded fields are forwarded, not the parameters.
        base.ObstacoleCollision(m_player, animation, m_enemy);
    }
    private void OnTriggerEnter(Collider other)
    {
        // The player and enemy checks are separate ifs, so each tag is handled independently.
        if (other.gameObject.tag == "Player")
        {
           
            m_player = other.gameObject.GetComponent<PlayerController>();           
            ObstacoleCollision(m_player,m_animation,m_enemy);
            
        }
        if (other.gameObject.tag == "Enemy")
        {

            m_enemy = other.gameObject.GetComponent<AIEnemy>();
            ObstacoleCollision(m_player, m_animation, m_enemy);
                        
        }
    }
}
