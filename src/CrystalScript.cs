using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fields are declared but nothing reads or writes them yet.
/// </summary>
public class CrystalScript : MonoBehaviour {
	
	//Position
	private Vector2 position;
	
	//ownership
	private Player owner;
	
	//The tower the crystal sits on
	private TowerScript tower;
	
	//Whether the crystal is sending
	private bool isSending;
	
	//The towers that this crystal is linked to
	private List<TowerScript> linkedTo;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
