/*
 * Drags a panel sideways after the pointer. SetActiveSwipe(true) records where the pointer and the
 * panel start. While active, Update eases the panel's x toward its start plus the pointer's
 * horizontal movement at speed times frame time. It then clamps x between leftBorderX and half the
 * screen width.
 */
using UnityEngine;

namespace kGh2027gT7128EbR42na
{
	public class SwipePanelLevel : MonoBehaviour {

		public bool isOn;
		public float leftBorderX;
		private Transform tr;
		private Vector3 target;
		private Vector3 targetStart;
		private Vector3 posStart;
		private float px;
		public float speed = 1f;

		void Awake () {
			tr = GetComponent<Transform>();
		}

		public void SetActiveSwipe(bool active) {
			isOn = active;
			if (!isOn) {
				return;
			}
			targetStart = Input.mousePosition;
			posStart = tr.position;
			px = tr.position.x;
		}

		void Update () {
			if (!isOn) {
				return;
			}
			Vector3 delta = Input.mousePosition - targetStart;
			target = posStart + new Vector3(delta.x, 0f, 0f);
			px = Mathf.Lerp(px, target.x, Time.deltaTime * speed);
			tr.position = new Vector3(px, tr.position.y, tr.position.z);

			int rightBorderX = Screen.width / 2;
			if (leftBorderX > tr.position.x) {
				tr.position = new Vector3(leftBorderX, tr.position.y, tr.position.z);
				// px is reset as well, so easing continues from the border instead of from beyond
				// it.
				px = leftBorderX;
			} else if (tr.position.x > rightBorderX) {
				tr.position = new Vector3(rightBorderX, tr.position.y, tr.position.z);
				px = rightBorderX;
			}
		}
	}
}
