using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Expects cardPrefab, handPos and drawStart to be set in the Inspector.
/// </summary>
public class WWGameController : MonoBehaviour {
	//Counters so towers have a cooldown
	private float timer;
	
	//The deck
	private Stack<Card> deck;
	
	//The players
	public List<Player> players;
	
	//A bool keeping track of the turn
	private bool turn;
	
	//The music clip for the game
	public AudioClip soundTrack;
	
	//The prefab used for displaying the cards
	public Transform cardPrefab;
	
	//Card to instantiate to
	public Transform handPos;
	
	//number of cards players draw at the start of the game
	public int drawStart;
	
	//amount of mana players start with
	public int manaStart;
	
	// Use this for initialization
	void Start () {
		turn = true;
		// BuildDeck replaces this stack, so this assignment is overwritten.
		deck = new Stack<Card>();
		BuildDeck();
		players = new List<Player>();
		for (int i=0; i<2; i++) {
			// Both players get the same mana and draw count.
			players.Add(new Player(manaStart, drawStart));
		}
		foreach (Player player in players) {
			// Players draw in list order from the shared deck; drawStart times 2 must not exceed
			// 15 or Pop throws.
			player.hand = DrawCards(player.drawNum);
		}
		// Only player one's hand is shown.
		DisplayHand(players[0].hand);
	}
	
	public void BuildDeck () {
		deck = new Stack<Card>();
		deck.Clear ();
		CardInfo ci = new CardInfo();
		int length = ci.quantity.Length;
		for (int i=0; i<length; i++) {
			for (int k=0; k<ci.quantity[i]; k++) {
				deck.Push (new Card(i));
			}
		}
		deck = ShuffleDeck(deck);
	}
	
	public Stack<Card> ShuffleDeck (Stack<Card> deckStack) {
		Card[] cardsArr = deckStack.ToArray ();
		int count = cardsArr.Length;
		
		for (int k=0; k<count; k++) {
			// Fisher-Yates: r falls in [k, count).
			int r = UnityEngine.Random.Range (k, count);
			Card t = cardsArr[r];
			cardsArr[r] = cardsArr[k];
			cardsArr[k] = t;
		}
		
		deckStack.Clear();
		
		// ToArray lists cards top first, and pushing them back in order reverses them, which does
		// not matter after a shuffle.
		for (int j=0; j<count; j++) {
			deckStack.Push(cardsArr[j]);
		}
		
		return deckStack;
	}
	
	public List<Card> DrawCards (int drawNum) {
		List<Card> hand = new List<Card>();
		for (int i=0; i<drawNum; i++) {
			// Stack.Pop throws InvalidOperationException when the deck is empty.
			hand.Add (deck.Pop());
		}
		return hand;
	}
	
	//Display's a hand with a chosen prefab
	public void DisplayHand (List<Card> hand) {
		int handCount = hand.Count;
		for (int i=0; i<handCount; i++) {
			Transform card = (Transform)Instantiate(cardPrefab, Vector3.zero, handPos.rotation);
			card.GetComponent<CardScript>().StartCard(hand[i]);
			card.parent = handPos;
			// Spreads cards around centre: with 5 cards, x = -0.8, -0.4, 0, 0.4, 0.8, and each is
			// nudged 0.01 forward in z so they do not overlap.
			card.localPosition = new Vector3((2*i-handCount+1)/5f, -0.7f, 1.0f+i*0.01f);
			// Writes raw numbers into quaternion components, so the tilt is not in degrees.
			card.localRotation = new Quaternion(10*(2*i-handCount+1)/2f, 180.0f, 0.0f, 0.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Manual game reset for testing only
		if (Input.GetKeyDown (KeyCode.Z)) {
			// Assumes child 0 is handPos, holding the displayed cards.
			foreach (Transform child in transform.GetChild(0)) {
				Destroy (child.gameObject);
			}
			foreach (Player player in players) {
				foreach (Card card in player.hand) {
					// Hands go back into the deck before reshuffling so the card count stays at
					// 15.
					deck.Push (card);
				}
				player.hand.Clear();
			}
			// The returned stack is the same object, so the result can be ignored.
			ShuffleDeck(deck);
			foreach (Player player in players) {
				player.hand = DrawCards(player.drawNum);
			}
			DisplayHand(players[0].hand);
		}
	}
	
	public bool GetTurn () {
		return turn;
	}
	
	/// <summary>
	/// Maps the turn to a players index: 0 is player one.
	/// </summary>
	public int GetTurnInt() {
		int turnInt;
		if (turn) {
			turnInt = 0;
		} else {
			turnInt = 1;
		}
		return turnInt;
	}
	
	public void NextTurn() {
		turn = !turn;
	}
}
