/*
 * Checks the game end to end, with the stubbed engine driving each frame by hand. Each test builds
 * a fresh scene and runs the first frame through Start, so every script's Start has run. It then
 * presses keys or points at objects with Engine.Frame and reads the scene back. Since Frame runs
 * Update before removing destroyed objects and starting new scripts, a single frame's effects can
 * be asserted right after the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene and input are static, so every test stays in this one class, which runs them
// one at a time.
public class GameTests {
	/// <summary>
	/// Only one frame runs, so no script has had Update yet; Start runs repeatedly until no
	/// unstarted script is left.
	/// </summary>
	static WWGameController Start () {
		GameObject game = Example.BuildScene();
		Engine.Frame(null);
		return game.GetComponent<WWGameController>();
	}

	static List<Transform> Children (Transform parent) {
		List<Transform> children = new List<Transform>();
		// Transform enumerates its child list in order, so the result matches GetChild indexes.
		foreach (Transform child in parent) {
			children.Add(child);
		}
		return children;
	}

	// The hands and the 5 cards left to draw together hold CardInfo's quantities, and no more.
	static void AssertFifteenCards (WWGameController controller) {
		// DrawCards takes cards out of the deck, so this check must come last in a test. After the
		// hands and five more, drawing one more must throw.
		List<Card> all = controller.players.SelectMany(player => player.hand).Concat(controller.DrawCards(5)).ToList();
		Assert.Throws<InvalidOperationException>(() => controller.DrawCards(1));
		CardInfo info = new CardInfo();
		for (int id=0; id<info.quantity.Length; id++) {
			Assert.Equal(info.quantity[id], all.Count(card => card.getName() == info.getName(id)));
		}
	}

	/// <summary>
	/// The shown cards are expected to follow player one's hand in order. The face is material slot
	/// 2, named after the card's index in CardInfo plus one: index 0 gives CardMat01.
	/// </summary>
	[Fact]
	public void StartDealsFiveEachAndShowsPlayerOnesHandWithTheirFaces () {
		WWGameController controller = Start();
		Assert.Equal(2, controller.players.Count);
		Assert.All(controller.players, player => Assert.Equal(5, player.hand.Count));
		List<Transform> cards = Children(controller.handPos);
		Assert.Equal(5, cards.Count);
		CardInfo info = new CardInfo();
		for (int i=0; i<cards.Count; i++) {
			Card card = cards[i].GetComponent<CardScript>().card;
			Assert.Same(controller.players[0].hand[i], card);
			int id = Enumerable.Range(0, info.quantity.Length).First(n => info.getName(n) == card.getName());
			Material face = cards[i].GetComponent<Renderer>().materials[2];
			Assert.Same(card.getMat(), face);
			Assert.Equal("CardMat0" + (id + 1), face.name);
		}
		AssertFifteenCards(controller);
	}

	[Fact]
	public void ResetDestroysTheShownCardsAndDealsAgainFromAllFifteen () {
		WWGameController controller = Start();
		List<Transform> before = Children(controller.handPos);
		// Z is handled in Update, and the old cards leave in the same frame, so an empty
		// intersection means entirely new transforms.
		Engine.Frame(null, KeyCode.Z);
		List<Transform> after = Children(controller.handPos);
		Assert.Equal(5, after.Count);
		Assert.Empty(after.Intersect(before));
		Assert.Equal(controller.players[0].hand, after.Select(card => card.GetComponent<CardScript>().card));
		Assert.Equal(5, controller.players[1].hand.Count);
		AssertFifteenCards(controller);
	}

	[Fact]
	public void SpaceTurnsEveryShownCardFaceDownAndBackUp () {
		WWGameController controller = Start();
		List<Quaternion> up = Children(controller.handPos).Select(card => card.rotation).ToList();
		Engine.Frame(null, KeyCode.Space);
		// Face down is face up turned half over about the card's own x axis: up times (1, 0, 0, 0).
		List<Quaternion> down = Children(controller.handPos).Select(card => card.rotation).ToList();
		// Multiplying by (1, 0, 0, 0) maps (x, y, z, w) to (w, z, -y, -x); checked to three
		// decimals.
		for (int i=0; i<up.Count; i++) {
			Assert.Equal(up[i].w, down[i].x, 3);
			Assert.Equal(up[i].z, down[i].y, 3);
			Assert.Equal(-up[i].y, down[i].z, 3);
			Assert.Equal(-up[i].x, down[i].w, 3);
		}
		Engine.Frame(null, KeyCode.Space);
		Assert.Equal(up, Children(controller.handPos).Select(card => card.rotation));
	}

	[Fact]
	public void ClickInspectsACardAndASecondClickPutsItBack () {
		WWGameController controller = Start();
		GameObject card = Children(controller.handPos)[1].gameObject;
		Vector3 place = card.transform.position;
		// The pointer gets OnMouseOver in the same frame that Mouse0 is down.
		Engine.Frame(card, KeyCode.Mouse0);
		Assert.Equal(new Vector3(0.0f, -0.2f, 0.9f), card.transform.localPosition);
		Assert.True(controller.players[0].inspecting);
		Engine.Frame(card, KeyCode.Mouse0);
		Assert.Equal(place, card.transform.position);
		Assert.False(controller.players[0].inspecting);
	}

	[Fact]
	public void TowersHighlightTakeTheCrystalOfThePlayerOnTurnAndPassTheTurn () {
		WWGameController controller = Start();
		// Child 0 of the game is HandPos, so indexes 1 to 4 are Tower1 to Tower4 and index 5 is
		// Music.
		GameObject tower1 = controller.transform.GetChild(1).gameObject;
		GameObject tower2 = controller.transform.GetChild(2).gameObject;
		Engine.Frame(tower1);
		Assert.Equal(Color.green, tower1.GetComponent<Renderer>().material.color);
		Engine.Frame(tower1, KeyCode.Mouse0);
		Transform crystal = tower1.transform.GetChild(0);
		Assert.Equal("CrystalP1(Clone)", crystal.gameObject.name);
		Assert.Equal(tower1.transform.position.y + 4.0f, crystal.position.y);
		Assert.False(controller.GetTurn());
		Assert.Equal(1, controller.GetTurnInt());
		Engine.Frame(tower2, KeyCode.Mouse0);
		Assert.Equal("CrystalP2(Clone)", tower2.transform.GetChild(0).gameObject.name);
		Assert.Equal(0, controller.GetTurnInt());
		// Tower2 is already taken. Clicking it again adds no crystal and leaves the turn with
		// player one, and the tower shows red.
		Engine.Frame(tower2, KeyCode.Mouse0);
		Assert.Single(Children(tower2.transform));
		Assert.True(controller.GetTurn());
		Assert.Equal(Color.red, tower2.GetComponent<Renderer>().material.color);
		// Pointing at nothing sends OnMouseExit to the last pointed object, which resets the
		// colour to white.
		Engine.Frame(null);
		Assert.Equal(Color.white, tower2.GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void FirstMStartsTheMusicAndLaterOnesToggleMute () {
		AudioSource music = Start().transform.GetChild(5).GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		Engine.Frame(null, KeyCode.M);
		Assert.True(music.isPlaying);
		Assert.False(music.mute);
		Engine.Frame(null, KeyCode.M);
		Assert.True(music.mute);
		Engine.Frame(null, KeyCode.M);
		Assert.False(music.mute);
	}

	[Fact]
	public void DisplayHandLaysOneUnparentedCloneACardInARow () {
		WWGameController controller = Start();
		HandHandler.DisplayHand(controller.players[0].hand, controller.cardPrefab);
		// The cards shown at Start are children of HandPos and not scene roots, so only the five
		// new clones match here.
		List<GameObject> clones = Engine.Scene.Where(root => root.name == "Card(Clone)").ToList();
		Assert.Equal(5, clones.Count);
		Assert.Equal(5, clones.Select(clone => clone.transform.position.x).Distinct().Count());
	}
}
