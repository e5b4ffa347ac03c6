using UnityEngine;

// This script manages movement and rotation and performs movement / rotation

[RequireComponent(typeof(Rigidbody))]
public class PlayerMotor : MonoBehaviour
{

    /// <summary>
    /// Start overwrites this with the required Rigidbody on this object, replacing any Inspector
    /// value.
    /// </summary>
    [SerializeField]
    private Rigidbody rb;

    /// <summary>
    /// PlayerController measures this from position change; it is used only for the ±100 limits.
    /// </summary>
    private Vector3 totalVelocity;

    /// <summary>
    /// Only the sign of these values matters, in air movement.
    /// </summary>
    private float xAxisRaw, yAxisRaw;

    public float airMovementSpeed = 200;

    private Vector3 AdjustedMovementVectorX = Vector3.zero;
    private Vector3 AdjustedMovementVectorZ = Vector3.zero;
    private Vector3 MovementVector = Vector3.zero;
    private Vector3 YrbRotation = Vector3.zero;
    private Vector3 XrbRotation = Vector3.zero;
    private Vector3 ZrbRotation = Vector3.zero;


    private void Start()
    {

        // Define the RigidBody to be used for movement, rotation for the player.
        rb = GetComponent<Rigidbody>();

    }

    // Perform movement once on time interval
    private void FixedUpdate()
    {

        PerformMovement();
        PerformYrbRotation();
        PerformXrbRotation();
        PerformZrbRotation();

    }

    // Get the movement velocity to be applied.
    public void SetMovementVector(Vector3 _velocity)
    {
        
        MovementVector = _velocity;

    }

    // Get X Axis values
    public void SetXRotate (Vector3 _rotation)
    {
        
        // add to the rotation vector until the next physics step applies it
        XrbRotation += _rotation;
    }

    // Get Y Axis values
    public void SetYRotate (Vector3 _rotation)
    {
        
        // add to the rotation vector until the next physics step applies it
        YrbRotation += _rotation;
    }

    // Get Z Axis values
    public void SetZRotate (Vector3 _zRotation)
    {
        
        // Roll is assigned, not accumulated, and never cleared, so it keeps applying every physics
        // step until Update sends 0.
        ZrbRotation = _zRotation;
    }

    // Get Velocity to be used for movement limiters
    public void SetVelocity(Vector3 _velocity)
    {
        totalVelocity = _velocity;
    }

    // Directs to appropriate movement function if on ground or in air
    void PerformMovement()
    {

        // Reads the flag PlayerCollision sets; the else branch covers every other case.
        if (GetComponent<PlayerController>().performGroundMovement == true)
        {
             PerformGroundMovement();
        }

        else if (GetComponent<PlayerController>().performGroundMovement == false)
        {
            PerformAirMovement();
        }
    }

    public void SetYAxisRaw (float yMov)
    {
        yAxisRaw = yMov;
    }

    public void SetXAxisRaw (float xMov)
    {
        xAxisRaw = xMov;
    }

    // Ground movement -- good example of where direct movement is used to remove training mechanism (acceleration) built into force movement
    void PerformGroundMovement()
    {


        // X movement direct application
        if (totalVelocity.x > -100 && totalVelocity.x < 100)
        {
            AdjustedMovementVectorX = new Vector3(MovementVector.x, 0, 0);
            // VelocityChange ignores mass; fixedDeltaTime scales it, e.g. speed 30 adds 0.6 per
            // 0.02 s tick.
            rb.AddForce(AdjustedMovementVectorX * Time.fixedDeltaTime, ForceMode.VelocityChange);

        }

        // Each axis is pushed only while its measured speed is within ±100. Y gets a quarter of
        // the input vector's vertical component.
        if (totalVelocity.z > -100 && totalVelocity.z < 100)
        {
            // Z movement direct application
            AdjustedMovementVectorZ = new Vector3(0, (MovementVector.y * .25f), MovementVector.z);
            rb.AddForce(AdjustedMovementVectorZ * Time.fixedDeltaTime, ForceMode.VelocityChange);

        }


    }

    // In Air Movement - good example of where force based movement should be used -- this allows for flight with training mechanism.
    void PerformAirMovement()
    {
        // X movement applied with force
        if (xAxisRaw > 0 && totalVelocity.x < 100)
        {
            // Air pushes use world axes, not the player's facing; at a 0.02 s step, 200 adds 4 per
            // tick.
            rb.AddForce(airMovementSpeed * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        
        if (xAxisRaw < 0 && totalVelocity.x > -100)
        {
            rb.AddForce(-airMovementSpeed * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        // Z movement applied with force
        if (yAxisRaw > 0 && totalVelocity.z < 100)
        {
            rb.AddForce(0, 0, airMovementSpeed * Time.deltaTime, ForceMode.VelocityChange);
        }


        if (yAxisRaw < 0 && totalVelocity.z > -100)
        {
            rb.AddForce(0, 0, -airMovementSpeed * Time.deltaTime, ForceMode.VelocityChange);
        }
    }

    void PerformXrbRotation ()
    {
        rb.MoveRotation(rb.rotation * Quaternion.Euler(XrbRotation));
        // Mouse input accumulated over several frames is consumed here once per physics step and
        // then cleared, so no input is lost.
        XrbRotation = Vector3.zero;
    }


    void PerformYrbRotation()
    {
        rb.MoveRotation(rb.rotation * Quaternion.Euler(YrbRotation));
        YrbRotation = Vector3.zero;
    }


    void PerformZrbRotation()
    {
        rb.MoveRotation(rb.rotation * Quaternion.Euler(ZrbRotation));
    }
}
