using UnityEngine;

public partial class LerpScript : MonoBehaviour
{




  void Start()
  {
    // Offsets are captured once at start, so later changes to the target keep this relative
    // placement.
    rotationOffset = targetRot.rotation.eulerAngles - transform.rotation.eulerAngles;
    positionOffset = transform.position - targetPos.position;
  }



  private void LateUpdate()
  {
    transform.rotation = Quaternion.Euler(targetRot.rotation.eulerAngles + rotationOffset);
    transform.position = targetPos.position + positionOffset;
  }
}
