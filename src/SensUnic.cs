/*
 * Hides an assigned object on request, or does nothing if none is set.
 */
using UnityEngine;

public class SensUnic : MonoBehaviour {


	public GameObject interzi_to_disable;

	public void DisableIntersiz () {
		if(interzi_to_disable != null){
			interzi_to_disable.SetActive(false);
		}

	}
	

}
