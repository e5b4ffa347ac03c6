using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds PlayerMotor automatically, so GetComponent in Start always finds one.
/// </summary>
[RequireComponent(typeof(PlayerMotor))]

public class PlayerController : MonoBehaviour
{

    // This script moves and faces the player to be controlled in the direction of Axis. 

    [SerializeField]
    private float speed = 30f;
    [SerializeField]
    private float lookSensitivity = 3f;

    /// <summary>
    /// Starts at zero, so the first velocity sample measures distance from the world origin.
    /// </summary>
    private Vector3 _previousPosition = Vector3.zero;
    [SerializeField]
    private float distanceTravelled;
    private Vector3 lastPosition;

    private PlayerMotor motor;

    private Vector3 totalVelocity;

    // Bool manages if player moves when on ground and when on air.
    public bool performGroundMovement;
    public bool performAirMovement;

    void Start()
    {

        motor = GetComponent<PlayerMotor>();

        lastPosition = transform.position;

    }

    // Called on frame
    //Directs to get movement and get rotation functions
    void Update()
    {

        //calculate movement and apply it
        //get movement Input
        CheckReset();
        // Input is read in Update because axis and key state is per frame; FixedUpdate only uses
        // the results.
        GetMovementInput();
        GetRotationInput();

    }

    // Called at timed interval
    // Directs to calculate velocity and send to motor controller for app of force
    void FixedUpdate()
    {

        //total velocity
        CalculateTotalVelocity();

        //Apply Calculations
        motor.SetVelocity(totalVelocity);

    }

    // Calculate the Total Velocity of the player
    void CalculateTotalVelocity()
    {

        // Speed comes from the change in position, not from the Rigidbody. Time.deltaTime is the
        // fixed step here, e.g. 2 units over 0.02 s gives 100, the motor's limit.
        Vector3 _velocity = (transform.position - _previousPosition) / Time.deltaTime;
        _previousPosition = transform.position;
        totalVelocity = _velocity;

    }

    // Gather X,Y,Z and calculate the X,Y,Z vector to be applied to the Player Motor Controller
    void GetMovementInput()
    {
        float xMov = Input.GetAxisRaw("Horizontal");
        float yMov = Input.GetAxisRaw("Vertical");

        Vector3 xMovHorizontal = transform.right * xMov;
        Vector3 yMovVertical = transform.forward * yMov;

        // Normalizing keeps diagonal speed equal to straight speed: input (1,1) gives length 30,
        // not 42.4.
        Vector3 _velocity = (xMovHorizontal + yMovVertical).normalized * speed;

        //Send gathered values to motor
        motor.SetMovementVector(_velocity);
        // The raw axis values go to the motor too, because air movement uses only their sign.
        motor.SetXAxisRaw(xMov);
        motor.SetYAxisRaw(yMov);
    }

    void GetRotationInput()
    {
        float _yrb = Input.GetAxisRaw("Mouse X");
        float _xrb = Input.GetAxisRaw("Mouse Y");
        float _zrb = 0;

        bool e = Input.GetKey(KeyCode.E);
        bool q = Input.GetKey(KeyCode.Q);

        if (e == true)
        {
            _zrb = +1;
        }

        // When E and Q are both held, Q wins because its check runs last.
        if (q == true)
        {
            _zrb = -1;
        }

        if (e == false && q == false)
        {
            _zrb = 0;
        }

        Vector3 _yRotation = new Vector3(0, _yrb, 0) * lookSensitivity;
        Vector3 _xRotation = new Vector3 (_xrb, 0, 0) * lookSensitivity;
        // Roll uses a fixed 5 degrees and ignores lookSensitivity.
        Vector3 _zRotation = new Vector3(0, 0, _zrb) * 5;

        //Send to motor
        motor.SetYRotate(_yRotation);
        motor.SetXRotate(_xRotation);
        motor.SetZRotate(_zRotation);
}

    // calculate the total distance travelled by the player
    public void CalculateDistanceTravelled ()
    {
        // Adds the distance moved since the last call, times deltaTime*50. At a 0.02 s step the
        // factor is 1, so moving 3 units adds 3.
        distanceTravelled = (distanceTravelled + Vector3.Distance (transform.position, lastPosition) * Time.deltaTime * 50);
        lastPosition = transform.position;
    }

    // access to distance travelled by the player
    public float DistanceTravelled
    {
        get
        {
            return distanceTravelled;
        }
        set
        {
            distanceTravelled = value;
        }
    }

    // Reset the level on "F" press or when the player falls below the course
    public void CheckReset ()
    {
        // Falling below y = -25 counts as leaving the course; after the level ends, RestartLevel
        // ignores it.
        if (transform.position.y < -25 || Input.GetKey(KeyCode.F))
        {
            FindObjectOfType<GameManager>().RestartLevel();
        }
    }
}
