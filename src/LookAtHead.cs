using UnityEngine;

public class LookAtHead : MonoBehaviour {

    public Transform target;
	// Use this for initialization
	void Start () {


    }
	
	// Update is called once per frame
	void Update () {

        // The object turns to face target every frame, so target must be assigned.
        transform.LookAt(target);

	}
}
