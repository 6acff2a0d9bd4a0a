/*
 * Drives a rigidbody first-person player from input read in LateUpdate: movement, mouse look,
 * jump, sprint and right-mouse grappling. Grapple and StopGrapple share springJoint and
 * grapplePoint with DrawGrapple, which FixedUpdate calls to draw the rope while the joint exists.
 */
using UnityEngine;

public partial class PlayerController : MonoBehaviour
{
  public float walkingSpeed, runningSpeed, jumpSpeed;
  public Transform playerLocation;
  float lookSpeed = 2;
  float lookXLimit = 45;
  float rotationX;
  bool canMove = true;
  public Camera playerCamera;
  public LayerMask IsGrappleMask;
  LineRenderer grappleLine;
  Rigidbody playerRB;
  SpringJoint springJoint;
  Vector3 grapplePoint, rightMovement, forwardMovement;
  // Start is called before the first frame update
  void Start()
  {
    grappleLine = GetComponent<LineRenderer>();
    playerRB = GetComponent<Rigidbody>();
    Cursor.lockState = CursorLockMode.Locked;
    Cursor.visible = false;
  }


  private void FixedUpdate()
  {
    DrawGrapple();
  }

  // Update is called once per frame
  void LateUpdate()
  {
    Movement();

    if (Input.GetKeyDown(KeyCode.LeftShift))
    {
      Sprint();      
    }
    if(Input.GetKeyDown(KeyCode.Space))
    {
      Jump();
    }
    if(Input.GetMouseButtonDown(1))
    {
      Grapple();
    }
    else if(Input.GetMouseButtonUp(1))
    {
      StopGrapple();
    }
  }

  // Update is called once per frame
  void Update()
  {
      
  }





  void Grapple(){
    RaycastHit hit;
    // Casts up to 100 units along the main camera's view, hitting only IsGrappleMask layers; a
    // miss adds no joint.
    if(Physics.Raycast(playerLocation.position, Camera.main.transform.forward, out hit, 100, IsGrappleMask)){
      grapplePoint = hit.point;

      springJoint = playerLocation.gameObject.AddComponent<SpringJoint>();
      springJoint.autoConfigureConnectedAnchor = false;
      springJoint.connectedAnchor = grapplePoint;
      float distanceFromTarget = Vector3.Distance(playerLocation.position, grapplePoint);
      // Rope limits scale with hit distance: a point 20 units away gives maxDistance 10 and
      // minDistance 5, so the spring pulls the player in.
      springJoint.maxDistance = distanceFromTarget*0.5f;
      springJoint.minDistance = distanceFromTarget*0.25f;

      springJoint.spring = 5;
      springJoint.damper = 7;
      springJoint.massScale = 8;
    }
  }

  void StopGrapple(){
    Destroy(springJoint);
  }

  void DrawGrapple(){
    // A destroyed joint compares false in Unity, so the line stops updating after release.
    if(!springJoint) return;
    grappleLine.SetPosition(0, playerLocation.position);
    grappleLine.SetPosition(1, grapplePoint);
  }

  void Movement(){
    rightMovement = Input.GetAxisRaw("Horizontal")* transform.right;
    forwardMovement = Input.GetAxisRaw("Vertical")* transform.forward;

    // Scaled by frame time and applied as a velocity change, so the player's mass does not affect
    // it.
    playerRB.AddForce((rightMovement*walkingSpeed + forwardMovement*walkingSpeed)*Time.deltaTime, ForceMode.VelocityChange);

    if(canMove){
      rotationX += -Input.GetAxis("Mouse Y") * lookSpeed;
      // Pitch goes to the camera, clamped to plus or minus 45 degrees; yaw turns the whole body.
      rotationX = Mathf.Clamp(rotationX, -lookXLimit, lookXLimit);
      playerCamera.transform.localRotation = Quaternion.Euler(rotationX, 0, 0);
      transform.rotation *= Quaternion.Euler(0, Input.GetAxis("Mouse X") * lookSpeed, 0);
    }
  }

  void Jump(){
    playerRB.AddForce(Vector3.up*jumpSpeed, ForceMode.Impulse);
  }

  void Sprint(){
    // Replaces walkingSpeed, the only speed Movement reads, with runningSpeed.
    walkingSpeed = runningSpeed;
  }



}
