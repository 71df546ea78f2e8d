using UnityEngine;

public class CardScript : MonoBehaviour {

	//Tracking the game
	WWGameController gameController;
	
	//The card attached to this script
	public Card card;
	
	//Materials
	Material[] m_Materials;
	
	Vector3 prePosition;
	Quaternion preRotation;
	
	//How to flip the card
	private bool faceDown;
	
	//Associate a card with this object
	public void StartCard (Card cardIn) {
		// Must be called before Start runs, since Start reads card and m_Materials.
		card = cardIn;
		
		//Set materials
		m_Materials = gameObject.GetComponent<Renderer>().materials;
	}
	
	// Use this for initialization
	void Start () {
		
		//Get the gameController
		gameController = transform.parent.parent.GetComponent<WWGameController>();
		
		//Track pre-flip position
		prePosition = transform.position;
		//Track pre-flip rotation
		preRotation = transform.rotation;
		
		//Set the material of the card
		m_Materials[2] = card.getMat();
		// Renderer.materials returns a copy, so the edited array has to be assigned back.
		gameObject.GetComponent<Renderer>().materials = m_Materials;
		
		//Assign default rotation to face up
		faceDown = false;
	}
	
	// Update is called once per frame
	void Update () {
		//Flip when pressing space
		if (Input.GetButtonDown("Jump")) {
			//Not faceDown
			if (faceDown) {
				transform.rotation = preRotation;
			//faceDown
			} else {
				// Turns the card over: half a turn about its own x axis.
				transform.Rotate (180.0f, 0.0f, 0.0f);
			}
			faceDown = !faceDown;
		}
	}
	
	//When the mouse is over the card
	void OnMouseOver () {
		//Clicked then inspect the card
		if (Input.GetMouseButtonDown(0)) {
			// Only the first player's inspecting flag is checked, so one inspected card at a time
			// is shared by every card.
			Player player = gameController.players[0];
			if (!player.inspecting) {
				transform.localPosition = new Vector3 (0.0f, -0.2f, 0.9f);
				transform.localRotation = new Quaternion (0.0f, 180.0f, 0.0f, 0.0f);
				player.inspecting = true;
			} else {
				transform.position = prePosition;
				transform.rotation = preRotation;
				player.inspecting = false;
			}
		}
	}
}
