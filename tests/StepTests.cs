/*
 * Drives the dress-making game through scripted taps, drags, waits and key presses passed as
 * strings to Play.Run, then checks the scene through Play.Find, component values and GameManager
 * fields. Each private helper plays one step the same way every time. PlayTo chains them in the
 * game's fixed order (box, fabric, drawing, cutting, stitching, buttons, ironing), so a test can
 * start at the step it checks. Each step helper expects the previous step's screen to be open, and
 * the waits let timed transitions finish before the next input. Finish and the score test read
 * GameManager.calculatescore after the dress is handed over.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StepTests
{
	// Where the tape's handle is dragged for each length 1..10.
	static readonly string[] TapeX = { "-4.05", "-3.35", "-2.55", "-1.8", "-1.05", "-0.3", "0.5", "1.4", "2.25", "2.75" };

	/// <summary>Opens the shop, taps the customer and chooses the pattern box; the fabric step is open.</summary>
	static GameManager Choose(int box, string customer = "Cust1(Clone)", int seed = 1)
	{
		// The seed goes to OpenShop so each run gets the same customers. The score test relies on
		// seed 2's first wish.
		GameManager gm = Play.OpenShop(seed);
		Play.Run("tap " + customer, "wait 1.2", "tap Box" + box);
		return gm;
	}

	/// <summary>Back in the shop after leaving a step: the same customer's wish again, the same box.</summary>
	static void Again(int box) => Play.Run("wait 1", "tap Cust1(Clone)", "wait 1.2", "tap Box" + box);

	/// <summary>
	/// A length of 0 means the customer's wish in gm.lengths. With gm.lengths = 6 the tape goes to
	/// TapeX[5] = -0.3. Any length outside 1..10 falls outside TapeX and throws. Colour 3 is used
	/// every time.
	/// </summary>
	static void Fabric(GameManager gm, int length = 0)
	{
		Play.Run("drag color3 fabric", "wait 1.5", "drag measuretape fabric", "wait 1.5",
			"drag tape " + TapeX[(length == 0 ? gm.lengths : length) - 1] + ",2.5", "drag scissors fabric", "wait 3", "tap OK");
	}

	/// <summary>
	/// Traces the four dots and closes the loop on dot1. The 3.5 s wait covers the handover, since
	/// the scissor appears between 2.9 s and 3.1 s after the trace.
	/// </summary>
	static void Drawing() => Play.Run("drag chalk dot1 dot2 dot3 dot4 dot1", "wait 3.5");

	static void Cutting()
	{
		// The first cut runs through three dots and each later cut through its second and third
		// only. The 3 s waits let each piece slide away before the next cut.
		Play.Run("wait 3", "drag scissor cut1dot1 cut1dot2 cut1dot3", "wait 3");
		for (int c = 2; c <= 4; c++) Play.Run($"drag scissor cut{c}dot2 cut{c}dot3", "wait 3");
		Play.Run("tap CuttingnextBtn");
	}

	static void Stitching()
	{
		// The cloth starts at 0,0 and moves one unit left per drag to -7. That gives eight
		// positions, matching the eight stitch dots checked in the stitching test.
		Play.Run("tap StitchingBox1", "tap need2", "drag thread needle2", "wait 1", "drag cloth 0,0");
		for (int x = 1; x <= 7; x++) Play.Run($"drag cloth -{x},0", "wait 2.2");
		// The extra 2.3 s lets the stitching screen close and button fixing open.
		Play.Run("wait 2.3");
	}

	/// <summary>Zips the dress, or sews button 1 on each slot with the yellow thread; Next opens the ironing.</summary>
	static void Buttons(GameManager gm)
	{
		// fancyzips == 2 takes a single zip on slot1. Otherwise button 1 is sewn on every slot,
		// and the slot count is the MainDress child count.
		if (gm.fancyzips == 2) Play.Run("tap boxbuttonFix", "drag zib1 slot1");
		else
			for (int s = 1; s <= gm.MainDress.transform.childCount; s++)
				Play.Run("tap boxbuttonFix", $"drag zipbut1 slot{s}", "wait 2", "drag btnNeedle2 sprite1", "wait 6.5");
		Play.Run("tap ButtonFixingnextBtn");
	}

	static void Ironing() => Play.Run("drag iron2 wrinkle1", "wait 2", "drag iron1 wrinkle2", "wait 3.5", "tap IronNextBtn");

	/// <summary>Plays from the chosen box through every step before the given job (5 fabric .. 11 decorating).</summary>
	static GameManager PlayTo(int job, int box = 2, int length = 0, int seed = 1)
	{
		// Job n's step runs only when job > n. PlayTo(9) runs fabric through stitching and stops
		// with button fixing open. The length reaches Fabric only.
		GameManager gm = Choose(box, "Cust1(Clone)", seed);
		if (job > 5) Fabric(gm, length);
		if (job > 6) Drawing();
		if (job > 7) Cutting();
		if (job > 8) Stitching();
		if (job > 9) Buttons(gm);
		if (job > 10) Ironing();
		return gm;
	}

	/// <summary>Puts decorations from box 1 on the dress, frames it and hands it over; returns the score.</summary>
	static int Finish(GameManager gm, int decorations = 1)
	{
		Play.Run("tap box1", "drag decorBox1 " + gm.MainDress.name);
		// Any count above 1 places exactly two decorations, both from box 1.
		if (decorations > 1) Play.Run("tap box1", "drag decorBox2 " + gm.MainDress.name);
		Play.Run("tap DecorNextBtn", "tap DecorMainNextBtn");
		// Read after DecorMainNextBtn, when the dress has been handed over.
		return gm.calculatescore;
	}

	/// <summary>
	/// Play.Find returns null for a missing object, so these helpers are only used on objects the
	/// step has shown.
	/// </summary>
	static string Text(string name) => Play.Find(name).GetComponent<Text>().text;

	static Color Tint(string name) => Play.Find(name).GetComponent<SpriteRenderer>().color;

	static string Sprite(string name) => Play.Find(name).GetComponent<SpriteRenderer>().sprite.name;

	[Fact]
	public void FabricIsColouredMeasuredAndCutThenOkOpensTheDrawing()
	{
		PlayTo(5);
		// Seed 1's first customer wants length 6, so TapeX[5] = -0.3 is the exact mark.
		Assert.Equal("Length: 6", Text("Clothlength"));
		Play.Run("drag color3 fabric", "wait 1.5", "drag measuretape fabric", "wait 1.5", "drag tape -0.3,2.5", "drag scissors fabric", "wait 3");
		Assert.Equal("Required : 6", Text("required"));
		Assert.Equal("Current : 6", Text("current"));
		Play.Run("tap OK");
		Assert.Null(Play.Find("fabric"));
		Assert.NotNull(Play.Find("chalk"));
		Assert.NotNull(Play.Find("BTDressItem2"));
	}

	[Fact]
	public void TracingTheDotsInOrderRevealsTheOutlineThenOpensTheCutting()
	{
		PlayTo(6);
		Play.Run("drag chalk dot1 dot2 dot3 dot4 dot1");
		for (int j = 1; j <= 4; j++) Assert.NotNull(Play.Find("outline" + j));
		// Checks the timing window: no scissor at 2.9 s, then chalk gone and scissor shown by 3.1
		// s.
		Play.Run("wait 2.9");
		Assert.Null(Play.Find("scissor"));
		Play.Run("wait 0.2");
		Assert.Null(Play.Find("chalk"));
		Assert.NotNull(Play.Find("scissor"));
		Assert.NotNull(Play.Find("cut1dot1"));
	}

	[Fact]
	public void FourCutsSlideThePiecesAwayThenNextOpensTheStitching()
	{
		PlayTo(7);
		Play.Run("wait 3", "drag scissor cut1dot1 cut1dot2 cut1dot3", "wait 3");
		// One cut removes only its own piece, and piece2 waits for the second cut.
		Assert.Null(Play.Find("piece1"));
		Assert.NotNull(Play.Find("piece2"));
		for (int c = 2; c <= 4; c++) Play.Run($"drag scissor cut{c}dot2 cut{c}dot3", "wait 3");
		for (int j = 1; j <= 4; j++) Assert.Null(Play.Find("piece" + j));
		Play.Run("tap CuttingnextBtn");
		Assert.Null(Play.Find("scissor"));
		Assert.NotNull(Play.Find("StitchingBox1"));
	}

	[Fact]
	public void ThreadedMachineSewsTheEightDotsThenButtonFixingOpens()
	{
		PlayTo(8);
		Play.Run("tap StitchingBox1", "tap need2", "drag thread needle2", "wait 1");
		Assert.NotNull(Play.Find("machine2"));
		Assert.Null(Play.Find("machine"));
		Play.Run("drag cloth 0,0");
		for (int x = 1; x <= 7; x++) Play.Run($"drag cloth -{x},0", "wait 2.2");
		// stitchDot8 turns green only after the last of the eight cloth positions.
		Assert.Equal(Color.green, Tint("stitchDot8"));
		Assert.Null(Play.Find("boxbuttonFix"));
		Play.Run("wait 2.3");
		Assert.Null(Play.Find("cloth"));
		Assert.NotNull(Play.Find("boxbuttonFix"));
	}

	[Fact]
	public void AZipOnItsMarkFinishesTheDressThenNextOpensTheIroning()
	{
		PlayTo(9);
		Play.Run("tap boxbuttonFix", "drag zib1 slot1");
		// The zip on its mark swaps slot1's sprite to the zip sprite.
		Assert.Equal("fancyzipsSprite1", Sprite("slot1"));
		Play.Run("tap ButtonFixingnextBtn");
		Assert.Null(Play.Find("boxbuttonFix"));
		Assert.NotNull(Play.Find("iron1"));
		Assert.NotNull(Play.Find("wrinkle2"));
	}

	[Fact]
	public void IroningBothWrinklesFillsTheBarThenNextOpensDecorating()
	{
		PlayTo(10);
		Play.Run("drag iron2 wrinkle1", "wait 2");
		Assert.Null(Play.Find("wrinkle1"));
		// Each ironed wrinkle advances the bar by one stage: ironBar2 after the first, ironBar3
		// after the second.
		Assert.NotNull(Play.Find("ironBar2"));
		Play.Run("drag iron1 wrinkle2", "wait 3.5");
		Assert.Null(Play.Find("wrinkle2"));
		Assert.NotNull(Play.Find("ironBar3"));
		Play.Run("tap IronNextBtn");
		Assert.Null(Play.Find("iron1"));
		Assert.NotNull(Play.Find("box1"));
	}

	[Fact]
	public void DecoratedDressIsFramedSavedAsJpegAndScoredBackInTheShop()
	{
		GameManager gm = PlayTo(11);
		Play.Run("tap box1", "drag decorBox1 BTDress2", "tap DecorNextBtn");
		Assert.NotNull(Play.Find("frame"));
		// With the gallery folder absent, saving must not create it. The photo lands in
		// persistentDataPath instead.
		Shop.NoGallery();
		Play.Run("tap save", "wait 0.1");
		Assert.False(Directory.Exists(Shop.Gallery));
		string[] photos = Directory.GetFiles(Application.persistentDataPath, "Perfectdress_*.jpg");
		Assert.Single(photos);
		byte[] jpeg = File.ReadAllBytes(photos[0]);
		// FF D8 is the JPEG start-of-image marker, and the length check rejects an empty or stub
		// file.
		Assert.True(jpeg.Length > 100 && jpeg[0] == 0xFF && jpeg[1] == 0xD8);
		Play.Run("tap saveBackBtn", "tap DecorMainNextBtn");
		Assert.InRange(gm.calculatescore, 60, 69);
		Assert.Null(Play.Find("frame"));
		Assert.NotNull(Play.Find("CustBag"));
	}

	[Fact]
	public void ScoreAddsTheLengthAndDecorationBonusesToABaseThatOnlyAMatchedPatternRaises()
	{
		// Seed 2: the first customer wants pattern 5 and length 4; the one draw of the score gives a matched
		// pattern a base of 40, an unmatched one 23.
		GameManager gm = PlayTo(11, 5, 4, 2);
		int matched = Finish(gm);
		// Subtracting the matched base of 40 leaves only the length and decoration bonuses.
		Assert.InRange(matched - 40, 30, 79);
		gm = PlayTo(11, 2, 4, 2);
		int exactTwoItems = Finish(gm, 2);
		Assert.InRange(exactTwoItems, 80, 89);
		gm = PlayTo(11, 2, 5, 2);
		int longerOneItem = Finish(gm);
		Assert.InRange(longerOneItem, 40, 49);
		// Both dresses are unmatched, so they share the base of 23. The 40-point gap comes from
		// exact versus longer length plus two decorations versus one.
		Assert.Equal(40, exactTwoItems - longerOneItem);
	}

	[Fact]
	public void TapeMeasuresByBandsWhiteUnderYellowOverGreenExactAndOnlyAnEnoughLengthIsCut()
	{
		GameManager gm = PlayTo(5);
		Play.Run("drag color3 fabric", "wait 1.5", "drag measuretape fabric", "wait 1.5");
		ClothColorDrag lines = Play.Find("measuretape").GetComponent<ClothColorDrag>();
		// Drags the tape, then checks the measured length and the line colour: white under, green
		// exact, yellow over the wish of 6.
		void Measure(string x, int length, Color colour)
		{
			Play.Run($"drag tape {x},2.5");
			Assert.Equal(length, gm.currentLength);
			Assert.Equal(colour, lines.myLine.GetComponent<LineRenderer>().material.color);
		}
		Measure("-0.71", 5, Color.white);
		// Cutting at 5, which is too short, shows no OK, so the step stays open.
		Play.Run("drag scissors fabric", "wait 3");
		Assert.Null(Play.Find("OK"));
		Measure("-0.69", 6, Color.green);
		// myLine1 exists only while the length is exact and is cleared once it goes over.
		Assert.True(lines.myLine1 != null);
		Measure("0.5", 7, Color.yellow);
		Assert.True(lines.myLine1 == null);
		Measure("3.5", 10, Color.yellow);
		// Dragging to 3.5 stops the tape at x = 2.8 and measures 10.
		Assert.Equal(2.8f, Play.Find("tape").transform.position.x);
		Play.Run("drag tape -7,2.5");
		Assert.True(lines.myLine == null);
		// Dragging to -7 stops the tape at -6.4 and drops the measuring line altogether.
		Assert.Equal(-6.4f, Play.Find("tape").transform.position.x);
		Measure("1.4", 8, Color.yellow);
		Play.Run("drag scissors fabric", "wait 3");
		Assert.Equal("Required : 6", Text("required"));
		Assert.Equal("Current : 8", Text("current"));
	}

	[Fact]
	public void ColoursOneToSixTintThePlainClothSevenToTwelveShowAPrintAndTheClothGoesOnToTheDrawing()
	{
		PlayTo(5);
		GameObject plain = Play.Find("designCloth1");
		Play.Run("drag color1 fabric", "wait 1.5");
		// Colours 1 to 6 tint designCloth1 in place.
		Assert.Equal((Color)new Color32(153, 204, 0, 255), Tint("designCloth1"));
		Play.Run("drag color7 fabric", "wait 1.5");
		Assert.False(plain.activeSelf);
		// Colour n from 7 shows designCloth n-5 and hides the plain cloth, so 7 gives designCloth2
		// and 12 gives designCloth7.
		Assert.NotNull(Play.Find("designCloth2"));
		Play.Run("drag color12 fabric", "wait 1.5");
		Assert.Null(Play.Find("designCloth2"));
		Assert.NotNull(Play.Find("designCloth7"));
		Play.Run("drag color4 fabric", "wait 1.5");
		Assert.Null(Play.Find("designCloth7"));
		// Returning to a plain colour removes the print and tints designCloth1 again.
		Assert.Equal((Color)new Color32(204, 0, 0, 255), Tint("designCloth1"));
		Play.Run("drag color10 fabric", "wait 1.5", "drag measuretape fabric", "wait 1.5", "drag tape -0.3,2.5", "drag scissors fabric", "wait 3", "tap OK");
		// The print carries over to the drawing: colour 10 gives drawCloth5.
		Assert.NotNull(Play.Find("drawCloth5"));
		Assert.Null(Play.Find("drawCloth1"));
	}

	[Fact]
	public void DotsTouchedOutOfOrderDoNotCountForChalkScissorsOrStitching()
	{
		PlayTo(6);
		// A trace that starts away from dot1, or skips it, draws no outline.
		Play.Run("drag chalk dot2 dot3 dot4 dot1", "drag chalk dot3 dot4");
		for (int j = 1; j <= 4; j++) Assert.Null(Play.Find("outline" + j));
		Assert.Equal(Color.white, Tint("dot3"));
		Play.Run("drag chalk dot2 dot3 dot4 dot1");
		Assert.NotNull(Play.Find("outline4"));
		Play.Run("wait 6.5");

		// Passing between dots on a free path, or starting a cut mid-way, leaves the piece and its
		// dots untouched.
		Play.Run("drag scissor cut1dot1 0,3 2.5,3 cut1dot3 3.5,2.5", "drag scissor cut1dot3 3.5,2.5", "wait 3");
		Assert.NotNull(Play.Find("piece1"));
		for (int k = 1; k <= 3; k++) Assert.Equal(Color.white, Tint("cut1dot" + k));
		Play.Run("drag scissor cut1dot2 cut1dot3", "wait 3");
		Assert.Null(Play.Find("piece1"));
		for (int c = 2; c <= 4; c++) Play.Run($"drag scissor cut{c}dot2 cut{c}dot3", "wait 3");
		Play.Run("tap CuttingnextBtn");

		// Jumping from 0 to -2 skips dot 2, so stitchDot3 stays white.
		Play.Run("tap StitchingBox1", "tap need2", "drag thread needle2", "wait 1", "drag cloth 0,0", "drag cloth 0,1 -2,1 -2,0", "wait 2.2");
		Assert.Equal(Color.white, Tint("stitchDot3"));
		// Going back through -1 then counts dot 2.
		Play.Run("drag cloth -2,1 -1,1 -1,0", "wait 2.2");
		Assert.Equal(Color.green, Tint("stitchDot2"));
		for (int x = 2; x <= 7; x++) Play.Run($"drag cloth -{x},0", "wait 2.2");
		Play.Run("wait 2.3");
		Assert.NotNull(Play.Find("boxbuttonFix"));
	}

	[Fact]
	public void EverySlotIsSewnBeforeNextAndButtonFiveTakesTwoStitches()
	{
		// Seed 1's fourth customer wants a top; its pattern 4 has two button slots.
		GameManager gm = Choose(4, "Cust4(Clone)");
		Fabric(gm);
		Drawing();
		Cutting();
		Stitching();
		// Button 5 needs two needle drags, so after one, neither slot shows a threaded button.
		Play.Run("tap boxbuttonFix", "drag zipbut5 slot1", "wait 2", "drag btnNeedle2 sprite5", "wait 4");
		Assert.DoesNotContain(new[] { Sprite("slot1"), Sprite("slot2") }, n => n.StartsWith("fancybutsWiththread"));
		Play.Run("drag btnNeedle2 sprite5", "wait 6.5");
		Assert.Contains("fancybutsWiththreadYellow5", new[] { Sprite("slot1"), Sprite("slot2") });
		// Next stays hidden until every slot holds a sewn button.
		Assert.Null(Play.Find("ButtonFixingnextBtn"));
		Play.Run("tap boxbuttonFix", "drag zipbut1 slot1", "wait 2", "drag btnNeedle2 sprite1", "wait 6.5");
		Assert.Equal(new[] { "fancybutsWiththreadYellow1", "fancybutsWiththreadYellow5" }, new[] { Sprite("slot1"), Sprite("slot2") }.OrderBy(n => n));
		Assert.NotNull(Play.Find("ButtonFixingnextBtn"));
	}

	[Fact]
	public void ADecorationDroppedOffTheDressOrIntoTheBinGoesAway()
	{
		PlayTo(11);
		// A drop off the dress removes the new decoration, and the hand hint stays.
		Play.Run("tap box1", "drag decorBox1 6,-2");
		Assert.Null(Play.Find("DecorateOb(Clone)"));
		Assert.NotNull(Play.Find("DecorateHand"));
		Play.Run("tap box1", "drag decorBox1 BTDress2");
		Assert.NotNull(Play.Find("DecorateOb(Clone)"));
		Assert.NotNull(Play.Find("DecorNextBtn"));
		Play.Run("drag DecorateOb(Clone) WasteBin");
		Assert.Null(Play.Find("DecorateOb(Clone)"));
		// Binning the only decoration hides Next again.
		Assert.Null(Play.Find("DecorNextBtn"));
	}

	[Fact]
	public void BackOrEscapeLeavesFabricDrawingAndCuttingFreshForTheNextDress()
	{
		GameManager gm = Choose(2);
		// Escape mid-fabric after a print colour and a measurement, then Again(2) starts a new
		// dress.
		Play.Run("drag color7 fabric", "wait 1.5", "drag measuretape fabric", "wait 1.5", "drag tape -0.3,2.5", "key escape");
		Again(2);
		// The cloth is back to plain white with no print and no measuring line.
		Assert.Equal(Color.white, Tint("designCloth1"));
		Assert.Null(Play.Find("designCloth2"));
		Assert.True(Play.Find("measuretape").GetComponent<ClothColorDrag>().myLine == null);
		Fabric(gm);
		Play.Run("drag chalk dot1 dot2 dot3", "tap fromDrawingbackBtn");
		Again(2);
		Fabric(gm);
		// A part-drawn outline from the abandoned dress does not carry over.
		Assert.Null(Play.Find("outline1"));
		Drawing();
		Play.Run("wait 3", "drag scissor cut1dot1 cut1dot2 cut1dot3", "wait 3", "key escape");
		Again(2);
		Fabric(gm);
		Drawing();
		// piece1, cut away before escape, is back at its start position, and the second cut's dots
		// are not shown yet.
		Assert.Equal(new Vector2(0, 4.6f), (Vector2)Play.Find("piece1").transform.position);
		Assert.Null(Play.Find("cut2dot1"));
		Cutting();
		Assert.NotNull(Play.Find("StitchingBox1"));
	}

	[Fact]
	public void TheNextDressIsStitchedAgainFromTheFirstDot()
	{
		GameManager gm = PlayTo(9);
		Play.Run("tap FrombuttonFixingbackBtn");
		Again(2);
		Fabric(gm);
		Drawing();
		Cutting();
		ClothMovement cloth = Play.Find("cloth").GetComponent<ClothMovement>();
		// The new dress's cloth starts at count 0 with every dot white.
		Assert.Equal(0, cloth.startCount);
		Assert.All(cloth.dots, d => Assert.Equal(Color.white, d.GetComponent<SpriteRenderer>().color));
		Stitching();
		Assert.True(gm.ButtonFixingScene.activeSelf);
	}
}
