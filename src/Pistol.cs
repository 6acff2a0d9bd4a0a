using UnityEngine;

public partial class Pistol : MonoBehaviour
{
  public GameObject bullet;
  public Transform pistolMuzzleSocket;

  // Start is called before the first frame update
  void Start()
  {
      
  }

  // Update is called once per frame
  void Update()
  {
    if(Input.GetMouseButtonDown(0)) FirePistol();
  }




  /// <summary>
  /// The raycast result is not used; the bullet always flies along the camera's forward direction,
  /// not from the muzzle's facing.
  /// </summary>
  void FirePistol(){
    GameObject standardBullet = Instantiate(bullet, pistolMuzzleSocket.position, Quaternion.identity);
    Rigidbody standardBulletRb = standardBullet.GetComponent<Rigidbody>();
    RaycastHit hit;
    Physics.Raycast(pistolMuzzleSocket.position, Camera.main.transform.forward, out hit, 100);
    standardBulletRb.AddForce(Camera.main.transform.forward*100, ForceMode.Impulse);

  }
}
