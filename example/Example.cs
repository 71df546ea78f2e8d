using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part: builds the scene that the scripts expect, as a Unity scene and its
/// Inspector would, then runs one frame a line of standard input and prints the scene after each.
/// </summary>
public static class Example {
	public static GameObject BuildScene () {
		Engine.Scene.Clear();
		GameObject game = new GameObject("Game");
		Engine.Scene.Add(game);
		GameObject handPos = new GameObject("HandPos");
		handPos.transform.parent = game.transform;

		// Prefabs, kept out of the scene
		GameObject card = new GameObject("Card");
		card.AddComponent<Renderer>().materials = new[] { Blank(), Blank(), Blank() };
		card.AddComponent<CardScript>();
		GameObject crystalP1 = new GameObject("CrystalP1");
		crystalP1.AddComponent<CrystalScript>();
		GameObject crystalP2 = new GameObject("CrystalP2");
		crystalP2.AddComponent<CrystalScript>();

		WWGameController controller = game.AddComponent<WWGameController>();
		controller.drawStart = 5;
		controller.manaStart = 1;
		controller.cardPrefab = card.transform;
		controller.handPos = handPos.transform;

		for (int i=1; i<=4; i++) {
			GameObject tower = new GameObject("Tower" + i);
			tower.transform.parent = game.transform;
			tower.transform.localPosition = new Vector3(3.0f * i - 7.5f, 0.0f, 5.0f);
			tower.AddComponent<Renderer>().materials = new[] { Blank() };
			TowerScript towerScript = tower.AddComponent<TowerScript>();
			towerScript.crystalP1 = crystalP1;
			towerScript.crystalP2 = crystalP2;
		}

		GameObject music = new GameObject("Music");
		music.transform.parent = game.transform;
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicScript>().startWithMusic = false;
		return game;
	}

	static Material Blank () {
		return new Material { name = "Blank" };
	}

	// Each line is a frame: key names (Space, M, Z, Mouse0) and at most one number, the object that
	// the pointer is over, as the last listing numbers it.
	public static void Main () {
		BuildScene();
		Engine.Frame(null);
		List<GameObject> listing = Print();
		string line;
		while ((line = Console.ReadLine()) != null) {
			GameObject pointer = null;
			List<KeyCode> keys = new List<KeyCode>();
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (int.TryParse(word, out int number)) {
					pointer = listing[number];
				} else {
					keys.Add(Enum.Parse<KeyCode>(word, true));
				}
			}
			Engine.Frame(pointer, keys.ToArray());
			listing = Print();
		}
	}

	// Numbers each object of the scene, indented under its parent, and returns them in that order.
	static List<GameObject> Print () {
		List<GameObject> listing = new List<GameObject>();
		foreach (GameObject root in Engine.Scene) {
			Print(root.transform, 0, listing);
		}
		Console.WriteLine();
		return listing;
	}

	static void Print (Transform transform, int depth, List<GameObject> listing) {
		Vector3 p = transform.position;
		Quaternion q = transform.rotation;
		string line = string.Format("{0,3} {1}{2} at ({3}, {4}, {5}) rotation ({6}, {7}, {8}, {9})", listing.Count,
			new string(' ', 2 * depth), transform.gameObject.name, F(p.x), F(p.y), F(p.z), F(q.x), F(q.y), F(q.z), F(q.w));
		Renderer renderer = transform.GetComponent<Renderer>();
		if (renderer != null) {
			Color c = renderer.material.color;
			line += string.Format(" materials [{0}] colour ({1}, {2}, {3}, {4})",
				string.Join(", ", renderer.materials.Select(m => m == null ? "null" : m.name)), F(c.r), F(c.g), F(c.b), F(c.a));
		}
		AudioSource audio = transform.GetComponent<AudioSource>();
		if (audio != null) {
			line += " playing " + audio.isPlaying + " muted " + audio.mute;
		}
		Console.WriteLine(line);
		listing.Add(transform.gameObject);
		foreach (Transform child in transform) {
			Print(child, depth + 1, listing);
		}
	}

	static string F (float value) {
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
