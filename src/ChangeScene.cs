/*
 * Counts m_time down by frame time and loads the scene at build index 1 once it reaches zero or
 * below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    
    public float m_time;

    private void Start()
    {
        
    }

    private void Update()
    {
        m_time -= Time.deltaTime;
        if(m_time <= 0)
        {
            SceneManager.LoadScene(1);
        }
    }
}
