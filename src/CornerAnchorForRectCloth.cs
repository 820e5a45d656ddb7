/*
 * Pins chosen corners of a rectangular interactive cloth in place. Start reads the cloth mesh's
 * bounds and creates a small box collider at each enabled corner, then attaches the cloth to every
 * collider it created. Corners are computed in the cloth's local space and moved to world space as
 * each anchor object is placed.
 */
using UnityEngine;
using System.Collections.Generic;

public class CornerAnchorForRectCloth : MonoBehaviour {

  private InteractiveCloth cloth;

  private List<BoxCollider> anchors = new List<BoxCollider>();
  public bool EnableAnchorAtVertex0 = false;
  public bool EnableAnchorAtVertex1 = false;
  public bool EnableAnchorAtVertex2 = false;
  public bool EnableAnchorAtVertex3 = false;
  // Use this for initialization
  void Start () {
    cloth = gameObject.GetComponent<InteractiveCloth>();
    if (cloth == null) {
      Debug.LogError("Error getting the  InteractiveCloth object. Make sure the script is linked to an interactive cloth object");
      return;
    }
    Bounds bounds = cloth.mesh.bounds;
    Vector3 ext = bounds.size / 2;
    Vector3 center = bounds.center;
    if (EnableAnchorAtVertex0) AddAnchor(".anchor0", center - ext);
    // Anchors 1 and 3 keep the center's y, so they sit level with the middle of the bounds rather
    // than at the minimum or maximum corner.
    if (EnableAnchorAtVertex1) AddAnchor(".anchor1", new Vector3(center.x - ext.x, center.y, center.z + ext.z));
    if (EnableAnchorAtVertex2) AddAnchor(".anchor2", center + ext);
    if (EnableAnchorAtVertex3) AddAnchor(".anchor3", new Vector3(center.x + ext.x, center.y, center.z - ext.z));
    for (int i = 0; i < anchors.Count; i++) {
      cloth.AttachToCollider(anchors[i]);
    }
	}
  
  void AddAnchor(string anchorName, Vector3 anchorPosition) {
    float thickness = cloth.thickness;
    GameObject clothAnchorObject = new GameObject(cloth.name + anchorName);
    BoxCollider clothAnchor = clothAnchorObject.AddComponent<BoxCollider>();
    // Each side is 4 × thickness and the center is offset by 2 × thickness, so the box spans from
    // the anchor point to 4 × thickness on each local axis; thickness 0.1 gives 0 to 0.4.
    clothAnchor.size = new Vector3(4 * thickness, 4 * thickness, 4 * thickness);
    clothAnchor.center = new Vector3(2 * thickness, 2 * thickness, 2 * thickness);
    clothAnchorObject.transform.position = gameObject.transform.TransformPoint(anchorPosition);
    anchors.Add(clothAnchor);
  }
}
