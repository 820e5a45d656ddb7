using UnityEngine;

/// <summary>
/// Sits on the main camera. A left mouse button release catches the pickable object under the
/// crosshair into the player's hand, or throws the one in hand along the camera's forward.
/// GameplaySceneController allows and forbids both through SendMessage.
/// </summary>
public class CatchAndThrowBehavior : MonoBehaviour {

  public float throwSpeed = 12f;
  public float catchDistance = 10f;
  // how far in front of the camera a caught object is carried
  public float holdDistance = 1f;

  private bool isCatchingAllowed;
  private bool isThrowingAllowed;

  // the rigidbody in the player's hand, null while the hand is free
  private Rigidbody heldRigidbody;

  private void disableThrowing() {
    isThrowingAllowed = false;
  }

  private void disableCatching() {
    isCatchingAllowed = false;
  }

  private void enableCatching() {
    isCatchingAllowed = true;
  }

  private void enableThrowing() {
    isThrowingAllowed = true;
  }

  // A caught object loses gravity, which is how PhoneGameObjectBehavior tells that the phone is in
  // the player's hand.
  private void catchObject() {
    RaycastHit hit;
    int pickableLayerMask = 1 << LayerMask.NameToLayer("PickablePhysicsObjects");
    if (Physics.Raycast(transform.position, transform.forward, out hit, catchDistance, pickableLayerMask) &&
        hit.rigidbody != null) {
      heldRigidbody = hit.rigidbody;
      heldRigidbody.useGravity = false;
      heldRigidbody.velocity = Vector3.zero;
      GameObject.FindWithTag("GUIHand").SendMessage("SetHandOccupied");
    }
  }

  private void throwObject() {
    heldRigidbody.useGravity = true;
    heldRigidbody.velocity = transform.forward * throwSpeed;
    heldRigidbody = null;
    GameObject.FindWithTag("GUIHand").SendMessage("SetHandFree");
  }

  void Update() {
    // the object in hand is carried with the camera
    if (heldRigidbody != null) {
      heldRigidbody.transform.position = transform.position + transform.forward * holdDistance;
    }
    if (Input.GetMouseButtonUp(0)) {
      if (heldRigidbody == null) {
        if (isCatchingAllowed) {
          catchObject();
        }
      }
      else if (isThrowingAllowed) {
        throwObject();
      }
    }
  }
}
