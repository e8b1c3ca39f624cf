using UnityEngine;

public enum Menu
{
    startGame,
    pause,
    inGame,
    endGame

}

public class UIManager : MonoBehaviour
{
    public Menu menu;

    /// <summary>
    /// Only canvas[0] is used. It must be assigned, or every menu change fails.
    /// </summary>
    public GameObject[] canvas;

    private PlayerController PC;

    private void Start()
    {
        // indicamos el jugador con el que tienen que interactuar los botones mediante un buscador ya que no puedo poner objetos de escena en un boton
        PC = FindObjectOfType<PlayerController>();

        // This depends on PC being found just above. Without a PlayerController in the scene, the
        // startGame case fails.
        ChangeMenuStatus(Menu.startGame);
       
    }
    private void Update()
    {

    }

    public void ChangeMenuStatus(Menu menuStatus)
    {
        menu = menuStatus;
        MenuControl();
    }

    public void MenuControl()
    {
        /*
         este switch funciona de manera similar al del GameManager, separamos al UIManager controlando
        que menus queremos activar segun de que menú estamos hablando, ademas en desactivamos la posibilidad
        de que el personaje se mueva segun que menu este activado evitando asi asignar nosotros mismos movimientos
        mientras estos menus estan activos
         */ 

        switch (menu)
        {
            case Menu.startGame:
                canvas[0].SetActive(true);
                PC.canMove = false;
                break;
            // Pause and endGame only hide the canvas and leave canMove as it was.
            case Menu.pause:
                
                canvas[0].SetActive(false);
                break;
            case Menu.inGame:
                canvas[0].SetActive(false);
                PC.canMove = true;
                break;
            case Menu.endGame:
                
                canvas[0].SetActive(false);
                break;
            default:
                break;
        }
    }


    public void StartGame()
    {        
        // Entering inGame hides the start canvas and allows the player to move.
        ChangeMenuStatus(Menu.inGame);
    }

    public void ExitGame()
    {
        Application.Quit();
    }


}
