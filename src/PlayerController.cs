using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class PlayerController : MonoBehaviour {
    public float m_speed;
    public float m_jump;
    public float m_speedCrouch;

    [SerializeField]
    private float m_rotationSpeed;

    [SerializeField]
    private float m_runSpeed;

    public bool canMove;
    public bool canJump;
    public bool isCrouched;

    private float startingHeight;

    /// <summary>
    /// The new keyword hides the inherited Component.rigidbody member.
    /// </summary>
    private new Rigidbody rigidbody;

    public float m_meshRotationSpeed;
    private bool isBearThere;

   

    /// <summary>
    /// While this is set, any horizontal input adds run speed on top of walking speed.
    /// </summary>
    private bool isTimeToRun;

    private Animator m_animatorController;


    private void Start() {
        /*asigno el rigidbody al objeto para poder interactuar con su lado fisico y hacer saltar al personaje.
        Tambien le asigno un objeto del mismo tipo para asi poder interactuar con el, tambien conservo la altura
        *originalidad de del personaje para asi no perderla yalterar el juego perdiendo el comportamiento realista
        sobretodo con la slide.         
         */
        rigidbody = gameObject.GetComponent<Rigidbody>();
        startingHeight = transform.localScale.y;
        m_animatorController = GetComponent<Animator>();
    }
    void Update() {

         //realizo una comprobacion con un boleano para que no exista la posibilidad de moverse cuando queremos que no lo haga   
        if (canMove)
        {
            Movement();
        }
        
        

        // The ground check runs before Jump so that Jump reads this frame's canJump.
        CanJump();
        Jump();
        Crouch();
        BearControl();

    }

    private void Crouch()
    {
        /* este codigo sirve para poder agacharnos o para poder realizar un slide.
        con esto comprobamos que si presionamos la tecla nos agachamos activando la animacion correspondiente,
        y asi desactivamos la opcion de poder saltar.
        En cambio, cuando soltamos la tecla del crouch volvemos a ponernos de pie y desactivamos la animacion.
         */

        if (Input.GetButtonDown("Crouch"))
        {           
            isCrouched = true;
            m_animatorController.SetBool("canCrouch", true);
        }

        if (Input.GetButtonUp("Crouch"))
        {
            isCrouched = false;
            m_animatorController.SetBool("canCrouch", false);

        }
    }

    private void Movement() {
        //inicializo las variables que almacenaran el valor del eje X e Y para ambos casos y asi poder ajustar la velocidad del personaje de manera precisa.
        float xMovement = Input.GetAxis("Horizontal");
        float yMovement = Input.GetAxis("Vertical");

        //realizo comprobaciones mediante un if para que el personaje no pueda moverse cuando el eje de movimiento este a 0 y evitar espacios sobrantes en nuestras condicionales.
        if (xMovement != 0)
        {                      

            // Full positive input or a forced run adds run speed on top of the walk step below.
            // With m_speed 3 and m_runSpeed 5, full input moves 8 units per second.
            if (xMovement >= 1 || isTimeToRun)
            {
                //en este codigo comprobamos que segun el eje en el que nos movamos se acople a los ejes globales del personaje realizando asi un movimiento general, a parte de la velocidad
                transform.Translate(Vector3.forward * Time.deltaTime * xMovement * m_runSpeed, Space.Self);
            }
            transform.Translate(Vector3.forward * m_speed * Time.deltaTime * xMovement, Space.Self);
        }
        // Turning depends on canJump, so it is blocked whenever the ground check fails, including
        // while crouched.
        if (canJump)
        {
            if (yMovement != 0)
            {
                transform.Rotate(0, m_rotationSpeed * Time.deltaTime * yMovement, 0);
            }
        }
    }
    private void CanJump()
    {
       
        /*este codigo nos dira si el personaje puede saltar, esto lo comprabamos mediante una layermask y mediante un raycast que genera una colision en cierta distancia, en el momento que colisione con una plataforma el personaje podria presionar el boton de saltar y podria saltar, en el momento que este en en el aire o este colisionando con otro elemento del suelo que no sea una plataforma no podria saltar.
         */
        RaycastHit hit;
       
        // The ray starts 1.5 units below the player and points upward. With no maximum distance
        // given, it hits the first collider above that point at any range.
        Physics.Raycast((new Ray(new Vector3(transform.position.x, transform.position.y - 1.5f, transform.position.z), new Vector3(0, 0.5f, 0)) ),out hit);
      
        //comprobamos que el hit que recibimos no este vacio(null) ya que nos da excepcion y problemas
         if (hit.transform != null)
        {

            if(hit.transform.gameObject.tag == "Ground")
                {

                    if(!isCrouched)
                {
                        canJump = true;
                }else
                {
                        canJump = false;
                }
            }else
                {
                    canJump = false;
            }
        }
    }


    private void Jump()
    {
        // este codigo no hace mas que comprobar si podemos saltar y presionamos la teclaasignada al salto, realizando la accion con el codigo de rigidbody
        if (canJump && Input.GetButtonDown("Jump"))
        {
            m_animatorController.SetTrigger("Jump");
            // Uses the default Force mode for a single frame, so m_jump is a force rather than a
            // speed.
            rigidbody.AddForce(new Vector3(0, m_jump, 0));
        }
    }

    public void SetBearPresence(bool thereIsBear)
    {
        isBearThere = thereIsBear;
    }

    public void SetTimeToRun(bool timeToRun)
    {
        isTimeToRun = timeToRun;
    }
    private void OnDrawGizmosSelected()
    {
        //comprobacion visual del raycast en caso de que nos este cruzando con cualquier plataforma.
        Gizmos.color = Color.red;
        Gizmos.DrawRay(new Vector3(transform.position.x, transform.position.y - 1.5f, transform.position.z), new Vector3(0, 1, 0));

    }

    public void BearControl()
    {
        // RotateMesh clears isBearThere before its first yield, so the flag starts only one
        // coroutine.
        if (isBearThere )
        {
            StartCoroutine("RotateMesh");
            isTimeToRun = true;
        }
    }

    /// <summary>
    /// Turns the first child 180 degrees, one degree every m_meshRotationSpeed seconds, so the
    /// player needs at least one child. DetactPlayer also starts it by name.
    /// </summary>
    public IEnumerator RotateMesh()
    {
        isBearThere = false;
        for (int i = 0; i < 180; i++)
        {

            yield return new WaitForSeconds(m_meshRotationSpeed);
            transform.GetChild(0).transform.eulerAngles = transform.GetChild(0).transform.eulerAngles + new Vector3(0, 1, 0);
        }


        yield return null;
    }

    public void SetCanMove(bool allowed)
    {
        canMove = allowed;
    }
}
