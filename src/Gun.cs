using UnityEngine;

public partial class Gun : MonoBehaviour
{
  public GameObject bulletPrefab;
  public Transform muzzleLocation;



  private void LateUpdate()
  {
    if(Input.GetMouseButtonDown(0)){
      fireGun();
    }
  }

  /// <summary>
  /// Each left click spawns a bullet at the muzzle, pushes it forward and removes it after
  /// ten seconds.
  /// </summary>
  void fireGun(){
    GameObject standardBullet = Instantiate(bulletPrefab, muzzleLocation.position, muzzleLocation.rotation);
    Rigidbody standardBulletRB = standardBullet.GetComponent<Rigidbody>();
    standardBulletRB.AddForce(muzzleLocation.forward*30f, ForceMode.Impulse);
    Destroy(standardBullet, 10);

  }
}
