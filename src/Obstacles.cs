/*
 * Shared obstacle behaviour: stopping the player on contact and timing the release.
 */
using UnityEngine;

public class Obstacles : MonoBehaviour
{
    private void Start()
    {
       
    }       


    public virtual float FalseUpdate(float stopTime,float maxStopTime, PlayerController player) {
        if (player != null)
        {
            stopTime += Time.deltaTime;
            if (stopTime >= maxStopTime)
            {
                player.SetCanMove(true);
                // Destroy(this) removes only this component, so the obstacle object stays but
                // stops counting.
                Destroy(this);
            }
            return stopTime;
        }
        return 0;       
    }

    public virtual void ObstacoleCollision(PlayerController player, Animation animation, AIEnemy enemy)
    {
        if (player != null)
        {
            player.SetCanMove(false);
            animation.Play();
        }
        else if(enemy != null)
        {
            // Contact with the enemy only plays the animation and never stops the enemy.
            animation.Play();
        }   
    }
}
