/*
 * Holds a fixed table of eight cards as parallel arrays, where a card ID picks the same slot in
 * every array. The getters each read one slot, and quantity says how many copies of each ID the
 * deck gets.
 */
using UnityEngine;

public class CardInfo {

	//Information on the cards
	private string[] cardNames = {
		"Summon Tower",
		"Link Ritual",
		"Scrolls & Tomes",
		"Replicate Reserves",
		"Meteor",
		"Incite Dissonance",
		"Thought Theft",
		"Mana Drought"
	};
	
	private int[] manaCost = {
		1,
		1,
		1,
		1,
		2,
		1,
		1,
		1
	};
	
	private string[] cardDetails = {
		"Target now: Create a new tower",
		"Target now: Give a tower a crystal",
		"Next turn: Draw 2 additional cards",
		"Next 2 turns: Start with 3 mana",
		"Target now: Destroy a tower",
		"Target now: Remove a tower's crystal",
		"Instant: Take a card from your opponent's hand",
		"Next turn: Your opponent starts with 1 mana"
	};
	
	/// <summary>
	/// These load from Resources each time a CardInfo is built; a name that doesn't load as a
	/// Material leaves null in its slot.
	/// </summary>
	private Material[] cardGraphics = {
		Resources.Load("CardMat01") as Material,
		Resources.Load("CardMat02") as Material,
		Resources.Load("CardMat03") as Material,
		Resources.Load("CardMat04") as Material,
		Resources.Load("CardMat05") as Material,
		Resources.Load("CardMat06") as Material,
		Resources.Load("CardMat07") as Material,
		Resources.Load("CardMat08") as Material		
	};
	
	/// <summary>
	/// Its length sets which IDs the deck builder uses.
	/// </summary>
	public int[] quantity = {
		3,
		3,
		2,
		2,
		1,
		2,
		1,
		1
	};
	
	//Get the name of the card
	public string getName (int cardID) {
		// An ID outside 0 to 7 throws IndexOutOfRangeException, as in the other getters.
		return cardNames[cardID];
	}
	
	//Get the cost of the card
	public int getCost (int cardID) {
		return manaCost[cardID];
	}
	
	//Get the details of the card
	public string getDetails (int cardID) {
		return cardDetails[cardID];
	}
	
	//Get the material of the card
	public Material getGraphics (int cardID) {
		return cardGraphics[cardID];
	}
}
