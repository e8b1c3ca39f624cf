/*
 * Tracks the game state and a countdown, and mirrors the state onto UIManager's menus.
 */
using UnityEngine;
using UnityEngine.UI;

public enum GameStatus
{
    startGame,
    pause,
    inGame,
    endGame
}

public class GameManager : MonoBehaviour
{
    [SerializeField]
    private float time;

    [SerializeField]
    private Text timeText;

    private float m_counter;

    public int childrenDiscovered;

    public GameStatus status;

    private bool winGame;

    private UIManager UIM;

    private bool looseGame;


    private void Start()
    {
        UIM = FindObjectOfType<UIManager>();
        // The countdown starts from the inspector value each time the scene starts.
        m_counter = time;
    }
    private void Update()
    {
        
        // On timeout the game becomes lost and the state is pushed to the UI every frame, but the
        // menu guard stops repeated switches.
        if (m_counter <= 0)
        {
            status = GameStatus.endGame;
            looseGame = true;
            GameStatusControl();
        }
        else
        {
            m_counter -= Time.deltaTime;
            // Concatenating with an empty string shows the raw float, for example 12.3456.
            timeText.text = "" + m_counter;
        }
    }

    /// <summary>
    /// The game always goes to endGame here, and it counts as won only if at least three children
    /// were discovered.
    /// </summary>
    public void CheckEndGame()
    {
        if(childrenDiscovered >= 3)
        {
            winGame = true;
        }       
     
        status = GameStatus.endGame;
        GameStatusControl();
       
    }
    public void GameStatusControl()
    {
        //esta funcion nos permite controlar el estado del game y a la vez los cambios del menu
        switch (status)
        {
            case GameStatus.startGame:
                // Each case changes the menu only when it differs, so calling this every frame
                // does not reapply the menu.
                if(UIM.menu != Menu.startGame)
                {
                    UIM.ChangeMenuStatus(Menu.startGame);
                }
                
                break;
            case GameStatus.pause:
                if (UIM.menu != Menu.pause)
                {
                    UIM.ChangeMenuStatus(Menu.pause);
                }
                break;
            case GameStatus.inGame:
                if (UIM.menu != Menu.inGame)
                {
                    UIM.ChangeMenuStatus(Menu.inGame);
                }
                break;
            case GameStatus.endGame:
                if (UIM.menu != Menu.endGame)
                {
                    UIM.ChangeMenuStatus(Menu.endGame);
                }
                break;
            
        }
        
    }

    public void DiscoverChildren()
    {
        // Increments the count that CheckEndGame compares against 3.
        childrenDiscovered += 1;
    }
    public void SetLooseGame(bool iLoose)
    {
        looseGame = iLoose;
    }
}
