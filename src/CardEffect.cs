using UnityEngine;

/// <summary>
/// Holds a target only; no behaviour runs yet.
/// </summary>
public class CardEffect : MonoBehaviour {

	private GameObject target;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
