// Stand-in for MouseLook, the mouse-look script of Unity's Standard Assets (not the script itself):
// the game turns it on and off and sets its sensitivities. No mouse moves here, so it turns nothing.
namespace UnityEngine
{
	public class MouseLook : MonoBehaviour
	{
		public float sensitivityX = 1;
		public float sensitivityY = 1;
	}
}
