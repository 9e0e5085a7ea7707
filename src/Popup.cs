/*
 * Shows one colored label at a time that grows, rises and then hides. A message that arrives
 * during an animation waits in a single slot, so a newer one replaces a waiting one that has not
 * been shown yet.
 */
using UnityEngine;

public class Popup : MonoBehaviour {

	public UILabel popup;
	private string next_msg;
	private int next_col;
	private bool isNext;
	private bool go;
	private float target_scale = 2.0f;
	private float scale_speed = 0.6f;
	private bool go_up;

	/// <summary>
	/// c picks the color: 1 gives green, 0 gives red, and any other value gives blue.
	/// </summary>
	public void Go(string m, int c){
		if(!go){
			popup.text = m;
			if(c == 1){
				popup.color = Color.green;
			}else if(c == 0){
				popup.color = Color.red;
			} else {
				popup.color = Color.blue;
			}
			popup.gameObject.SetActive(true);
			go = true;
		}else{
			next_msg = m;
			next_col = c;
			isNext = true;

		}
	}

	void LateUpdate(){

		if(go){
			popup.gameObject.transform.localScale = new Vector3(Mathf.Lerp(popup.gameObject.transform.localScale.x,target_scale,Time.deltaTime*scale_speed),Mathf.Lerp(popup.gameObject.transform.localScale.y,target_scale,Time.deltaTime*scale_speed),popup.gameObject.transform.localScale.z);
			// go stays true while the label rises, so scaling keeps running; the rise starts once
			// x passes 1.5.
			if(popup.gameObject.transform.localScale.x > target_scale - 0.5f){
				go_up = true;
			}
		}

		if(go_up){
			// Each frame y moves a deltaTime fraction toward 2, so the 1.3 check ends the rise
			// before y reaches 2; x and z are forced to 0.
			popup.transform.position = new Vector3(0,Mathf.Lerp(popup.transform.position.y,2,Time.deltaTime*1),0);
			if(popup.transform.position.y >= 1.3f){
				popup.transform.position = new Vector3(0,0,0);
				// Restores the 1.2 starting scale, so the next popup grows from the same size.
				popup.gameObject.transform.localScale = new Vector3(1.2f,1.2f,0);
				go = false;
				go_up = false;
				popup.gameObject.SetActive(false);
			}
		}

		// This runs after the reset in the same frame, so a queued message starts as soon as the
		// previous one hides.
		if(isNext && go == false){
			isNext = false;
			popup.text = next_msg;
			if(next_col == 1){
				popup.color = Color.green;
			}else if(next_col == 0){
				popup.color = Color.red;
			} else {
				popup.color = Color.blue;
			}
			popup.gameObject.SetActive(true);
			go = true;
		}

	}
	
}
