using UnityEngine;

public class TestCounter : MonoBehaviour {

	public Counter _counter;

	
	// Use this for initialization
	void Start () {
		// Replaces any Inspector-assigned counter with the Counter on this GameObject.
		_counter = GetComponent<Counter>();

		_counter.Count(0, 2000000, 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
