using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Lays cards out without parenting or binding them to a Card.
/// </summary>
public class HandHandler : MonoBehaviour {
	public static void DisplayHand (List<Card> hand, Transform cardPrefab) {
		int handCount = hand.Count;
		Debug.Log (handCount);
		for (int i=0; i<handCount; i++) {
			// Cards stand 0.225 apart in x, the last at 0: with 5 cards, x = -0.9, -0.675, -0.45,
			// -0.225, 0.
			Instantiate(cardPrefab, new Vector3(9*(i-handCount+1)/40f, -0.4f, 1.0f+i*0.01f), Quaternion.identity);
			Debug.Log (i);
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
