/*
 * A MonoBehaviour whose Start and Update bodies are empty.
 */
using UnityEngine;

public class ToggleActive : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
