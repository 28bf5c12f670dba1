/*
 * Steers the player between a zig and a zag velocity from touch or key input, easing velocity and
 * rotation toward the target each physics step. Update watches for crossings of the zigableY
 * height and broadcasts OnBelowMiddleLine or OnOverMiddleLine, which this component also handles
 * by reporting the position to the game stage. Movement is disabled on spawn, enabled by
 * OnGameStart and stopped by PlayerDead.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Vector3 zigVelocity, zagVelocity;

    [SerializeField]
    private float zigableY = 2.5f;
    private Vector3 targetVelocity;
    private float targetAngle;
    private Rigidbody rb;
    private bool pressed, upper;
    private float velocityScale = 1;
    [SerializeField]
    private float minVelocityScale = 1, maxVelocityScale = 1.5f;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Seeds the side tracker so that Update reports only later crossings.
        upper = transform.position.y > zigableY;
    }

    /// <summary>
    /// A new press can start a zig only while the player is below zigableY.
    /// </summary>
    public bool Zigable => transform.position.y < zigableY; 

    void OnSpawn()
    {
        enabled = false;
    }

    void OnGameStart()
    {
        enabled = true;
    }

    void PlayerDead()
    {
        rb.velocity = Vector3.zero;
        enabled = false;
    }

    void FixedUpdate()
    {
        // A held press keeps zigging above the line; a new press starts only while Zigable, and
        // releasing or being above while unpressed means zag.
        if (pressed || Zigable) {
            if (Input.touchCount > 0 || Input.anyKey) {
                if (!pressed) {
                    // On each switch the speed scale drops to the minimum and OnZig or OnZag is
                    // broadcast once.
                    velocityScale = minVelocityScale;
                    BroadcastMessage("OnZig");
                }
                // The scale eases toward the maximum by deltaTime per step; with 1, 1.5 and 0.02,
                // the first step gives 1.01.
                velocityScale = Mathf.Lerp(velocityScale, maxVelocityScale, Time.deltaTime);
                pressed = true;
                targetVelocity = zigVelocity * velocityScale;
            } else {
                if (pressed) {
                    velocityScale = minVelocityScale; 
                    BroadcastMessage("OnZag");
                }
                velocityScale = Mathf.Lerp(velocityScale, maxVelocityScale, Time.deltaTime);
                pressed = false;
                targetVelocity = zagVelocity * velocityScale;
            }
        } else {
            if (pressed) {
                velocityScale = minVelocityScale; 
                BroadcastMessage("OnZag");
            }
            velocityScale = Mathf.Lerp(velocityScale, maxVelocityScale, Time.deltaTime);
            pressed = false;
            targetVelocity = zagVelocity * velocityScale;
        }

        // Gives the heading in degrees, measured from +y toward +x and applied about Vector3.back.
        targetAngle = Mathf.Atan2(targetVelocity.x, targetVelocity.y) * 180 / Mathf.PI;
        // Each step, rotation and velocity both close twice deltaTime of the remaining gap.
        float lerpScale = Time.deltaTime * 2;
        transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.AngleAxis(targetAngle, Vector3.back), lerpScale);
        rb.velocity = Vector3.Lerp(rb.velocity, targetVelocity, lerpScale);
        BroadcastMessage("PlayerVelocityChanged", rb.velocity);
    }

    void Update()
    {
        if (upper) {
            if (Zigable) {
                upper = false;
                BroadcastMessage("OnBelowMiddleLine", gameObject);
            }
        } else {
            if (!Zigable) {
                upper = true;
                BroadcastMessage("OnOverMiddleLine", gameObject);
            }
        }
    }

    void OnBelowMiddleLine(GameObject player)
    {
        Vector3 pos = transform.position;
        // The reported position carries z = -1 for a downward crossing and 1 for an upward one.
        pos.z = -1;
        MainGameController.Instance.GameStage.PlayerTrigMidLine(pos);
    }

    void OnOverMiddleLine(GameObject player)
    {
        Vector3 pos = transform.position;
        pos.z = 1;
        MainGameController.Instance.GameStage.PlayerTrigMidLine(pos);
    }

    void OnZig()
    {

    }

    void OnZag()
    {
        
    }

    void PlayerVelocityChanged(Vector3 playerVelocity)
    {
        
    }
}
