using UnityEngine;

public class CameraShake : MonoBehaviour {
	static float shakeTime, shakePower;
	Vector3 restPosition;

	// Use this for initialization
	void Start () {
		restPosition = transform.localPosition;
	}

	public static void Shake(float time, float power){
		shakeTime = time;
		shakePower = power;
	}
	
	// Update is called once per frame
	void Update () {
		if(shakeTime > 0){
			// While the shake lasts the camera jumps around its rest position by up to shakePower.
			shakeTime -= Time.deltaTime;
			transform.localPosition = restPosition + new Vector3(Random.Range(-shakePower, shakePower), Random.Range(-shakePower, shakePower), 0);
		}else if(transform.localPosition != restPosition){
			transform.localPosition = restPosition;
		}
	}
}
