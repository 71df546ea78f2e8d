using UnityEngine;

/// <summary>
/// Derives from UnityEngine.Object only for the type; it is built with new, never attached to a
/// GameObject.
/// </summary>
public class Card : Object {
	//The identifying number for the card
	private int cardID;
	
	//The parts of the card
	private CardParts cardParts;
	
	//The attached cardeffect
	private CardEffect cardEffect;
	
	//The parts of the card
	public struct CardParts {
		public string cardName;		//The name displayed on the card
		public int manaCost;		//The cost of the card
		public string cardDetail;	//Detail of how the card works
		public Material cardImage;			//The background graphics of the card
	}
	
	/// <summary>
	/// Every lookup uses cardID as an index into CardInfo's parallel arrays, so it must be from 0
	/// to 7 or the constructor throws.
	/// </summary>
	public Card (int cardID) {
		this.cardID = cardID;
		// A fresh CardInfo is built per card, which reloads all eight materials each time.
		CardInfo ci = new CardInfo();
		cardParts.cardName = ci.getName(cardID);
		cardParts.manaCost = ci.getCost (cardID);
		cardParts.cardDetail = ci.getDetails (cardID);
		cardParts.cardImage = ci.getGraphics (cardID);
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	//Get the name of the card
	public string getName () {
		return cardParts.cardName;
	}
	
	//Get the material for the card
	public Material getMat () {
		return cardParts.cardImage;
	}
}
