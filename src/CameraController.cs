using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// These are the two camera presets. Pressing C toggles between them, and each switch also turns
/// the pivot.
/// </summary>
public enum CameraMode
{
    UpBack,
    UpForward
}

public class CameraController : MonoBehaviour
{
    /*
    Controlaremos la camara mediante niveles y parametros en cuanto a su rotacion y posicion las cuales
    nos permitiran tener diferentes angulos que mejoren la jugabilidad y visibilidad del juego
    Por cada camara necesitaremos al menos unos parametros los cuales sean la posicion y la rotacion de la camara
    */

    /// <summary>
    /// 2 niveles de posicion de camara
    /// 2 niveles de rotacion de camara
    /// 
    /// velocidad rotacion camara
    /// velocidad respecto al eje de la camara
    /// 
    /// </summary>

    public CameraMode camera;

    public float cameraSpeed;

    public float cameraRotationSpeed;

    [Header("UpBack")]

    public Vector3 upBackPos;

    public Vector3 upBackRot;

    [Header("UpForward")]

    public Vector3 upForwardPos;

    public Vector3 upForwardRot;

    /// <summary>
    /// This is the parent of the camera and RotateCamera turns it, so the camera needs a parent
    /// object.
    /// </summary>
    private Transform pivot;

    /// <summary>
    /// posRight and rotRight record whether the camera has reached the current preset's position
    /// and rotation.
    /// </summary>
    private bool posRight;

    private bool rotRight;

    private Vector3 position;

    private void Start()
    {
        /*
         asignamos el pivote al objeto padre de la camara facilitando el giro respecto
        al personaje y generando una sensacion de rotacion mas ajustada
         */
        pivot = gameObject.transform.parent;

    }

    private void Update()
    {

        /* Pulsamos unas teclas para poder progresar entre los diferentes angulos de la camara
            ajustando la posicion 
         */
        if (Input.GetKeyDown(KeyCode.C))
        {
            // Each press toggles the mode and starts a new pivot turn, even while an earlier turn
            // is still running.
            if (camera == CameraMode.UpBack)
            {
                SetCameraMode(CameraMode.UpForward);
            }
            else
            {
                SetCameraMode(CameraMode.UpBack);
            }            
            
        }
        
        //llamamos a la funcion que controlara que hay que hacer segun la modalida actual de camara
        CameraControl();
    }

    public void CameraControl()
    {
        /*
         este switch nos permite controlar la posicion y rotacion de la camara ya que cada posicion y rotacion tienen unos parametros concretos
        almacenados previamente los cuales los asginara hacia esto convirtiendolos en su posicion y rotacion
         */
        switch (camera)
        {          
            case CameraMode.UpBack:
                position = upBackPos;
                // Within 0.5 units the camera snaps onto the preset, which ends the per-axis
                // stepping in GoInPosition.
                if (Vector3.Distance(transform.localPosition, position) < 0.5f)
                {
                    transform.localPosition = position;
                    posRight = true;
                }
                else
                {
                    GoInPosition();
                    posRight = false;
                }
                // This compares the Euler angles exactly, so any float difference leaves rotRight
                // false.
                if (transform.eulerAngles == upBackRot)
                {
                    rotRight = true;
                }
                else
                {
                    rotRight = false;
                }

                

                
                break;
            case CameraMode.UpForward:
                position = upForwardPos;
                if (Vector3.Distance(transform.localPosition, position) < 0.5f)
                {
                    transform.localPosition = position;
                    posRight = true;
                }
                else
                {
                    GoInPosition();
                    posRight = false;
                }
                if (transform.eulerAngles == upForwardRot)
                {
                    rotRight = true;
                }
                else
                {
                    rotRight = false;
                }
                break;            
            default:
                break;
        }
        
    }
    /// <summary>
    /// Moves each axis toward position on its own. Lerp from zero by cameraSpeed gives that
    /// fraction of the gap: a gap of 4 with cameraSpeed 0.25 gives a step of 1. Lerp clamps values
    /// above 1, so one step closes at most the whole gap.
    /// </summary>
    public void GoInPosition()
    {
        //estos if nos permiten que controlemos segun cuando estamos en estas posiciones y solo cambiamos la posicion cuando se de el compara respectivo en el if
        if (transform.localPosition.x < position.x)
        {
            transform.localPosition = transform.localPosition + (Vector3.Lerp(Vector3.zero, new Vector3(position.x - transform.localPosition.x, 0, 0), cameraSpeed) * Time.deltaTime); 
        }
        if (transform.localPosition.x > position.x)
        {
            transform.localPosition = transform.localPosition - (Vector3.Lerp(Vector3.zero, new Vector3(transform.localPosition.x - position.x, 0, 0), cameraSpeed));
        }
        if (transform.localPosition.y < position.y)
        {
            transform.localPosition = transform.localPosition + (Vector3.Lerp(Vector3.zero, new Vector3(0, position.y - transform.localPosition.y, 0), cameraSpeed));
        }
        if (transform.localPosition.y > position.y)
        {
            transform.localPosition = transform.localPosition - (Vector3.Lerp(Vector3.zero, new Vector3(0, transform.localPosition.y - position.y, 0), cameraSpeed));
        }
        if (transform.localPosition.z < position.z)
        {
            transform.localPosition = transform.localPosition + (Vector3.Lerp(Vector3.zero, new Vector3(0, 0, position.z - transform.localPosition.z), cameraSpeed));
        }
        if (transform.localPosition.z > position.z)
        {
            transform.localPosition = transform.localPosition - (Vector3.Lerp(Vector3.zero, new Vector3(0, 0, transform.localPosition.z - position.z), cameraSpeed));
        }       

        
    }

    public void SetCameraMode(CameraMode cameraStatus)
    {
        //cambiamos el estado de la camara y activamos la parte de codigo encargada de girar la camara
        camera = cameraStatus;
        // The coroutine is started by name, so this string must match RotateCamera.
        StartCoroutine("RotateCamera");
    }

    /// <summary>
    /// Turns the pivot 180 degrees in one-degree steps. The total time is about 180 times
    /// cameraRotationSpeed, so 0.01 takes 1.8 seconds.
    /// </summary>
    IEnumerator RotateCamera()
    {
        /*
         con este codigo giramos el pivote de la camara 180 grados con un bucle que avanza
        un grado en cada paso, esperando entre paso y paso el tiempo de rotacion de la camara.
         */

        for (int i = 0; i < 180;i++)
        {
            
            yield return new WaitForSeconds(cameraRotationSpeed);
            // Each step adds to the current angles instead of aiming at a target, so overlapping
            // turns add up.
            pivot.transform.eulerAngles = pivot.transform.eulerAngles + new Vector3(0, 1, 0);            
        }

        
        yield return null;
    }
}
