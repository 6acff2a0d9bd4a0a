/*
 * Makes this object follow two targets. Start records its Euler-angle offset from targetRot and
 * its position offset in targetPos's local frame, and LateUpdate reapplies both every frame.
 */
using UnityEngine;

public partial class LerpScript : MonoBehaviour
{
  public Transform targetRot, targetPos;
  Vector3 rotationOffset, positionOffset;


  void Start()
  {
    rotationOffset = transform.rotation.eulerAngles - targetRot.rotation.eulerAngles;
    positionOffset = Quaternion.Inverse(targetPos.rotation) * (transform.position - targetPos.position);
  }



  private void LateUpdate()
  {
    transform.rotation = Quaternion.Euler(targetRot.rotation.eulerAngles + rotationOffset);
    transform.position = targetPos.position + targetPos.rotation * positionOffset;
  }
}
