using UnityEngine;
using System.Collections.Generic;

public class TowerScript : MonoBehaviour {
	
	//Position
	private Vector2 position;
	
	//Ownership
	private Player owner;
	
	//Crystal
	private CrystalScript crystal;
	
	//Towers this tower is linked to
	private List<TowerScript> linkedTo;
	
	//Prefabs
	public GameObject crystalP1;
	public GameObject crystalP2;
	

	//The controller for the rest of the game
	private WWGameController gameController;
	
	//whether the tower has a crystal
	private bool hasCrystal;
	
	//Materials
	private Material mat;
	
	//Signaling variables
	//Incoming must count down then set to null
	public List<int> inSignal;
	
	//outgoing must set to null at the end
	public int outSignal;
	
	void Start () {
		// The tower's direct parent must hold WWGameController.
		gameController = transform.parent.GetComponent<WWGameController>();
		hasCrystal = false;
		inSignal = new List<int>();
		outSignal = 0;		//No signal to be sent right away
		
		//Store material variables
		mat = GetComponent<Renderer> ().material;
		// Shader.Find returns null if the Specular shader is not included in the build.
		mat.shader = Shader.Find("Specular");
		mat.color = Color.white;
		mat.SetColor("_SpecColor", Color.white);
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Runs every frame while hovered, so the highlight is reapplied continuously.
	/// </summary>
	void OnMouseOver() {
		if (!hasCrystal) {
			mat.color = Color.green;
			mat.SetColor("_SpecColor", Color.green);
			//Left Clicked, create a crystal
			if (Input.GetMouseButtonDown(0)) {
				//Determine some variables
				if (gameController.GetTurn()) {
					// The crystal spawns 4 units above the tower and becomes its child, so
					// deleting the tower also removes the crystal.
					GameObject crystalAdd = (GameObject) Instantiate (crystalP1, 
					new Vector3(transform.position.x, transform.position.y + 4.0f,
						transform.position.z), 
					Quaternion.identity);
					crystalAdd.transform.parent = gameObject.transform;
				} else {
					GameObject crystalAdd = (GameObject) Instantiate (crystalP2, 
					new Vector3(transform.position.x, transform.position.y + 4.0f,
						transform.position.z), 
					Quaternion.identity);
					crystalAdd.transform.parent = gameObject.transform;
				}
				// Set before the turn passes so the same tower cannot take a second crystal.
				hasCrystal = true;
				// Placing a crystal ends the turn.
				gameController.NextTurn();
			}
			
		} else {
			mat.color = Color.red;
			mat.SetColor("_SpecColor", Color.red);
		}
	}
	
	void OnMouseExit() {
		//Turn overlay off
		mat.color = Color.white;
		mat.SetColor("_SpecColor", Color.white);
	}
}
