/*
 * Builds a small scene, then steps it one frame per line of standard input and prints the state
 * after each frame. The player carries the camera, a rigidbody, a line renderer and the
 * PlayerController. The arms carry Gun, Pistol and LerpScript, all aimed at the camera. Two
 * spheres sit 20 units ahead and 20 units aside. Each input line is a comma-separated list of key
 * names and axis=value pairs.
 */
using UnityEngine;

GameObject player = new(), arms = new(), bullet = new(), near = new() { layer = 8 }, aside = new();
var camera = new GameObject().AddComponent<Camera>();
camera.transform.parent = player.transform;
player.AddComponent<Rigidbody>();
var line = player.AddComponent<LineRenderer>();
var controller = player.AddComponent<PlayerController>();
(controller.walkingSpeed, controller.runningSpeed, controller.jumpSpeed, controller.IsGrappleMask) = (5, 10, 6, 1 << 8);
(controller.playerLocation, controller.playerCamera) = (player.transform, camera);
near.AddComponent<SphereCollider>().radius = aside.AddComponent<SphereCollider>().radius = 2;
(near.transform.position, aside.transform.position) = (20 * Vector3.UnitZ, 20 * Vector3.UnitX);
bullet.AddComponent<Rigidbody>();
GameObject.scene.Remove(bullet);
var gun = arms.AddComponent<Gun>();
var pistol = arms.AddComponent<Pistol>();
var follower = arms.AddComponent<LerpScript>();
gun.bulletPrefab = pistol.bullet = bullet;
gun.muzzleLocation = pistol.pistolMuzzleSocket = follower.targetRot = follower.targetPos = camera.transform;
(arms.transform.rotation, arms.transform.position) = (Quaternion.Euler(0, 30, 0), Vector3.UnitX);

while (Console.ReadLine() is string frame) {
  Input.frame = frame.Split(',', StringSplitOptions.TrimEntries);
  GameObject.PlayFrame();
  var rope = player.GetComponent<SpringJoint>();
  Console.WriteLine($"bodies {string.Join(" ", GameObject.FindObjectsOfType<Rigidbody>().Select(body => $"{Show(body.velocity)} at {Show(body.transform.position)}"))} camera {Show(camera.transform.forward)} arms {Show(arms.transform.rotation.eulerAngles)}"
    + $" {Show(arms.transform.position)} rope {(rope ? $"{rope.minDistance:0.##}-{rope.maxDistance:0.##}" : "none")} line {Show(line.positions[1])} cursor {Cursor.lockState}");
}

// The third section formats zero, including values that round to zero, so -0.001 prints 0 rather
// than -0.
static string Show(Vector3 vector) => vector.ToString("0.##;-0.##;0");
