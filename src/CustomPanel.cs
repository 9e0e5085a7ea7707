/*
 * Slides a panel in to the origin or out of view, upward when flying_top is set and to the right
 * otherwise. Open and Close only set flags, and Update moves the panel each frame, deactivating it
 * once a closing panel is far enough out.
 */
using UnityEngine;

public class CustomPanel : MonoBehaviour {

	public bool flying_top = false;
	bool animate_close = false;
	bool animate_open = false;

	public void Close () {
		if (flying_top) {
			animate_open = false;
			animate_close = true;
		} else {
			animate_open = false;
			animate_close = true;
		}
	}
	public void Open () {
		if (flying_top) {
			// Activated first, since Update does not run on an inactive GameObject.
			gameObject.SetActive(true);
			animate_close = false;
			animate_open = true;
		} else {
			gameObject.SetActive(true);
			animate_close = false;
			animate_open = true;
		}
	}

	void Update () {
		if (flying_top) {
			if (animate_close) {
				// Each frame covers about Time.deltaTime * 5 of the remaining distance, roughly 8%
				// at 60 frames per second, so the motion slows near the target.
				transform.position = Vector3.Lerp (transform.position, new Vector3 (0, 2, 0), Time.deltaTime * 5);
				// Lerp toward y 2 never lands exactly, so the panel hides once past 1.6.
				if (transform.position.y >= 1.6f)
					gameObject.SetActive (false);
			}
			if (animate_open) {
				transform.position = Vector3.Lerp (transform.position, new Vector3 (0, 0, 0), Time.deltaTime * 5);
			}
		} else {

			if (animate_close) {
				transform.position = Vector3.Lerp (transform.position, new Vector3 (4, 0, 0), Time.deltaTime * 5);
				// Same cutoff as the vertical case: 80% of the way to x 4.
				if (transform.position.x >= 3.2f)
					gameObject.SetActive (false);
			}
			if (animate_open) {
				transform.position = Vector3.Lerp (transform.position, new Vector3 (0, 0, 0), Time.deltaTime * 5);
			}

		}
	}
}
