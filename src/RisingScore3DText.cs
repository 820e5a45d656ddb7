/*
 * Shows a points value as rising 3D text that fades out and then destroys itself. SetUp sets the
 * text, camera and speeds that Update then uses each frame to move, fade and turn it.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class RisingScore3DText : MonoBehaviour
{
		private Vector3 textRiseSpeed;
		private float textAlphaValue;
		private float textFadeOutSpeed;
		private Camera sceneMainCamera;
		
		public Color color = Color.white;
		
		private float duration = 2.0f;
		private float riseSpeed = 2.0f;

		public void SetUp(int points = 0)
		{
				this.textAlphaValue = 0.5f;
				this.sceneMainCamera = Camera.main;
				this.textRiseSpeed = new Vector3 (0, 1, 0);
				this.textFadeOutSpeed = 0.5f;
				
				// Destroy takes effect at the end of the frame, so the rest of SetUp still runs
				// for zero or negative points.
				if (points <= 0)
				{
					Destroy(gameObject);	
				}
				
				TextMesh textMeshComponent = gameObject.GetComponent<TextMesh> ();
				textMeshComponent.text = points.ToString ();
				
				// With duration 2.0 the alpha drops by 0.5 per second, so the starting 0.5 reaches
				// zero after about one second.
				this.textFadeOutSpeed = 1 / duration;
				this.textRiseSpeed = new Vector3 (0, riseSpeed, 0);
		}

		
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{

				transform.Translate (this.textRiseSpeed * Time.deltaTime, Space.World);
				
				this.textAlphaValue -= Time.deltaTime * this.textFadeOutSpeed;
				renderer.material.color = new Color (color.r, color.g, color.b, this.textAlphaValue);
		
				if (this.textAlphaValue <= 0.0f) {
						Destroy (this.gameObject);
				}

				transform.LookAt (sceneMainCamera.transform.position);
				// This replaces the LookAt rotation, so the text ends up with the camera's own
				// rotation and stays parallel to the view.
				this.transform.rotation = this.sceneMainCamera.transform.rotation;

		}
}
