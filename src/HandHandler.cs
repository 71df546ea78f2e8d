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
			Transform card;
			// 9*(i-handCount+1)/40 is integer arithmetic, so with 5 cards the x values are -0, -0,
			// -0, -0, 0 and they overlap.
			card = (Transform)Instantiate(cardPrefab, new Vector3(9*(i-handCount+1)/40, -0.4f, 1.0f+i*0.01f), Quaternion.identity);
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
