using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain class, so Update is never called by Unity.
/// </summary>
public class Player {
	//The amount of mana available to use
	public int mana {get; set;}

	//The number of cards to be drawn at the start of the turn
	public int drawNum {get; set;}

	//Player's hand
	public List<Card> hand {get; set;}
	public bool inspecting;

	public Player (int mana, int drawNum) {
		this.mana = mana;
		this.drawNum = drawNum;
		// hand is always null here in a fresh object, so only the new list takes effect.
		if (hand != null) {
			hand.Clear ();
		}
		hand = new List<Card>();
		inspecting = false;
	}
	
	void Update () {
		
	}
	
}
