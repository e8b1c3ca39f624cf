/*
 * Destroys its whole game object once timer, counted down each frame, reaches zero.
 */
using UnityEngine;
namespace Quanevia
{
    public class SelfDestroy : MonoBehaviour
    {
        public float timer = 2.1f;

        void Update()
        {
            timer -= Time.deltaTime;
            if(timer <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
