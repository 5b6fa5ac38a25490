// The shop played through the player's commands: opening, wishes, the cash counter, the night, the shopkeeper's dress-up, Escape, props and ads; then the rules they rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

static class Shop
{
	/// <summary>
	/// Two sweeps from x -5 to x 6, first along y -2.5 and then along y -4; one sweep alone leaves
	/// waste7 to waste11.
	/// </summary>
	public const string Clean = "drag vaccum -5,-2.5 6,-2.5 6,-4 -5,-4";

	/// <summary>The customers in the shop, left to right.</summary>
	public static GameObject[] Customers() => Host.Objects
		.Where(g => g.activeInHierarchy && g.name.StartsWith("Cust") && g.name.EndsWith("(Clone)"))
		.OrderBy(g => g.transform.position.x).ToArray();

	/// <summary>The dress types wanted in the customers' bubbles (sprites Dress{type}_{pattern}).</summary>
	public static int[] Wishes() => Host.Objects
		.Where(g => g.activeInHierarchy && g.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.sprite != null && r.sprite.name.Length == 8 && r.sprite.name.StartsWith("Dress") && r.sprite.name[6] == '_')
		.Select(g => g.GetComponent<SpriteRenderer>().sprite.name[5] - '0').ToArray();

	/// <summary>
	/// The stub's Object != operator is used, so an object that is found but already destroyed also
	/// counts as not shown.
	/// </summary>
	public static bool Shown(string name) => Play.Find(name) != null;

	/// <summary>The phone's gallery folder; only an Android save makes it.</summary>
	public const string Gallery = "/mnt/sdcard/DCIM/FashionTailor/";

	/// <summary>
	/// Removes the folder and its contents first, so the later check that a non-Android save makes
	/// no gallery cannot see a folder left by an earlier run.
	/// </summary>
	public static void NoGallery()
	{
		if (Directory.Exists(Gallery)) Directory.Delete(Gallery, true);
	}

	/// <summary>
	/// Fails with a NullReferenceException when the object is not found or has no Text component.
	/// </summary>
	public static string Text(string name) => Play.Find(name).GetComponent<Text>().text;

	/// <summary>The leftmost customer's wish opened and its pattern chosen, through the decorating step with one
	/// decoration and an exact length, back in the shop; the fabric to ironing steps' results are set as they leave them.</summary>
	public static GameManager DressMade()
	{
		GameManager gm = Play.OpenShop();
		// The 1.2 s wait after tapping a customer is the one every wish tap in these tests uses
		// before the dress selection is checked.
		Play.Run("tap " + Customers()[0].name, "wait 1.2");
		// Taps the pattern box the game expects, Box plus checkDressNum, then drags colour 3 onto
		// the fabric.
		Play.Run("tap Box" + gm.checkDressNum, "drag color3 fabric");
		// Sets the cut length to the exact target directly instead of playing the cutting step.
		gm.currentLength = gm.lengths;
		// Switching ButtonFixingScene on and straight back off sends it through activation and
		// deactivation, so whatever the game runs on entering and leaving that step happens
		// without playing it.
		gm.ColorCutSelection.SetActive(false);
		gm.ButtonFixingScene.SetActive(true);
		gm.ButtonFixingScene.SetActive(false);
		gm.DecorativeScene.SetActive(true);
		// Picks decoration box 1, drags decorBox1 to (-2.5, -1), and the two next buttons lead
		// back to the shop.
		Play.Run("tap box1", "press decorBox1", "move -2.5,-1", "release", "tap DecorNextBtn", "tap DecorMainNextBtn", "wait 0.1");
		return gm;
	}

	/// <summary>
	/// Each of the ten cash pieces goes to the slot of its own kind: three gold, three silver, two
	/// hash and two green.
	/// </summary>
	public static readonly string[] Sort = {
		"drag gold1 goldslot", "drag gold2 goldslot", "drag gold3 goldslot",
		"drag silver1 silverslot", "drag silver2 silverslot", "drag silver3 silverslot",
		"drag hash1 hashslot", "drag hash2 hashslot", "drag green1 greenslot", "drag green2 greenslot" };
}

public class ShopJobTests
{
	[Fact]
	public void CleaningOpensTheDoorAndFourCustomersComeToTheirOwnStands()
	{
		Play.Open("GameScene");
		Play.Run(Shop.Clean);
		// All eleven waste pieces are gone straight after the two sweeps, and the door hand shows
		// 1.5 s later.
		Assert.All(Enumerable.Range(1, 11), i => Assert.False(Shop.Shown("waste" + i)));
		Play.Run("wait 1.5");
		Assert.True(Shop.Shown("DoorHand"));
		Play.Run("tap DoorOb");
		Assert.True(Shop.Shown("Doorbigimage"));
		// Seven seconds after the door opens only one customer is in; 29 s more bring all four,
		// the 36 s that Play.OpenShop waits.
		Play.Run("wait 7");
		Assert.Single(Shop.Customers());
		Play.Run("wait 29");
		GameObject[] c = Shop.Customers();
		// Shop.Customers orders by x, so the four stand 2.5 apart from x -5 to 2.5, all at y -1.
		Assert.Equal(new[] { -5f, -2.5f, 0, 2.5f }, c.Select(g => g.transform.position.x));
		Assert.All(c, g => Assert.Equal(-1f, g.transform.position.y));
		// Four distinct names mean four different customer objects were cloned, not one cloned
		// four times.
		Assert.Equal(4, c.Select(g => g.name).Distinct().Count());
	}

	[Fact]
	public void ACustomersWishOpensItsSelectionCloseKeepsItWaitingBackSendsItAwayUnpaid()
	{
		GameManager gm = Play.OpenShop();
		string cust = Shop.Customers()[0].name;
		Play.Run("tap " + cust, "wait 1.2");
		Assert.True(Shop.Shown("dressselection"));
		Assert.True(Shop.Shown("dressPatterns" + gm.dresstype));
		Assert.Equal(gm.dresstype, Shop.Wishes().Last());
		Play.Run("tap closeBtn", "wait 0.1");
		Assert.False(Shop.Shown("dressselection"));
		Assert.True(Shop.Shown(cust));
		Play.Run("tap " + cust, "wait 1.2", "tap backBtn");
		Assert.True(Play.Reported("sound: SadSnd") || Play.Reported("sound: SadSndGirl"));
		Play.Run("wait 10");
		Assert.False(Shop.Shown(cust));
		Assert.Equal(3, Shop.Customers().Length);
		// A customer sent away unpaid raises CustCount to 1 and leaves one entry of 0 in
		// PriceForCust; the paid case below records the price instead.
		Assert.Equal(1, gm.CustCount);
		Assert.Equal(new[] { 0 }, gm.PriceForCust);
	}

	[Fact]
	public void TheCashCounterTakesTheSortedCashAndTheBillThenThePriceIsAddedToTheScore()
	{
		GameManager gm = Shop.DressMade();
		// Once the dress is made, the served customer stands at x 5, right of the three waiting
		// ones, so Customers().Last() picks it.
		Assert.Equal(new Vector3(5, -1, 0), Shop.Customers().Last().transform.position);
		Play.Run("tap CustBag");
		Assert.True(Shop.Shown("CashCounterScene"));
		// The price is read before paying; cashText shows it with a dollar sign, and MainCashtext
		// later shows it bare because Play.Open starts the score at 0.
		int price = gm.calculatescore;
		Assert.Equal("$" + price, Shop.Text("cashText"));
		Play.Run(Shop.Sort);
		// The bill is only dragged after 4.5 s; the rule test below shows it appears only once all
		// ten pieces are placed.
		Play.Run("wait 4.5", "drag bill Bag", "tap Bag");
		Assert.True(Play.Reported("sound: CashmachineSnd"));
		Play.Run("tap CashCounterNextBtn", "wait 0.1");
		Assert.False(Shop.Shown("CashCounterScene"));
		Assert.True(Play.Reported("sound: HappyGoing"));
		Assert.Equal("" + price, Shop.Text("MainCashtext"));
		Assert.InRange(price, 60, 120);
		Play.Run("wait 6.5");
		Assert.Equal(3, Shop.Customers().Length);
		// After 6.5 s the paid customer has gone, three remain, and PriceForCust holds the single
		// price.
		Assert.Equal(new[] { price }, gm.PriceForCust);
	}

	[Fact]
	public void AfterTheFourthCustomerTheDaysServiceLeadsThroughTheNightToDayTwo()
	{
		Play.OpenShop();
		foreach (GameObject c in Shop.Customers())
		{
			// todaysService is checked absent before each of the four customers, so it can only
			// appear after the fourth leaves.
			Assert.False(Shop.Shown("todaysService"));
			Play.Run("tap " + c.name, "wait 1.2", "tap backBtn", "wait 10");
		}
		Assert.True(Shop.Shown("todaysService"));
		// Every service row shows 0 because all four were sent away; character 5 of each dress
		// sprite name is read as the type digit, and the sorted digits give 1 to 4 once each.
		Assert.All(Enumerable.Range(1, 4), i => Assert.Equal("0", Shop.Text("servicePrice" + i)));
		Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(1, 4).Select(i => Play.Find("serviceDress" + i).GetComponent<Image>().sprite.name[5] - '0').OrderBy(t => t));
		Play.Run("tap NightBtn");
		Assert.True(Shop.Shown("Night"));
		// The night lasts under 6 s and reloads GameScene with the day counter at 2.
		Play.Run("wait 6");
		Assert.Equal("GameScene", Host.SceneName);
		Assert.Equal("Day: 2", Shop.Text("MainLeveltext"));
	}

	[Fact]
	public void TheShopkeeperDressedUpIsPhotographedSavedAndShownInTheShop()
	{
		Play.OpenShop();
		Shop.NoGallery();
		// Box 1 and box 4, each with a 0.6 s wait, pick objects3 and objects2, which the shop
		// later shows as HeroTopDress3 and HeroCaps2.
		Play.Run("tap MainHero", "tap box1", "wait 0.6", "tap objects3", "tap close", "tap box4", "wait 0.6", "tap objects2", "tap close",
			"tap PhotoBtn", "tap save");
		// The save goes to persistentDataPath, a fresh temp folder made by Play.Open, so exactly
		// one Herodress_*.jpg means this save alone.
		Assert.Single(Directory.GetFiles(Application.persistentDataPath, "Herodress_*.jpg"));
		Assert.True(Shop.Shown("SaveImage"));
		Assert.False(Directory.Exists(Shop.Gallery));
		Play.Run("tap OkBtn", "tap HeroBackBtn");
		Assert.False(Shop.Shown("HeroDressUpScene"));
		Assert.Equal("HeroTopDress3", Play.Find("heroTop").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("HeroCaps2", Play.Find("heroCap").GetComponent<SpriteRenderer>().sprite.name);
		// A frock over a bottom, then a bottom over the frock: the shop shows the plain pieces (sprite 7) they swapped in.
		Play.Run("tap MainHero", "tap box3", "wait 0.6", "tap objects2", "tap close", "tap box2", "wait 0.6", "tap objects4", "tap close", "tap HeroBackBtn");
		Assert.Equal("HeroBottomDress7", Play.Find("heroBottom").GetComponent<SpriteRenderer>().sprite.name);
		// A second frock, objects5 from box 3, swaps the plain top 7 back in; Escape with a 0.1 s
		// wait closes the dress-up after the save.
		Play.Run("tap MainHero", "tap box3", "wait 0.6", "tap objects5", "tap close", "tap PhotoBtn", "tap save", "key escape", "wait 0.1");
		Assert.Equal("HeroTopDress7", Play.Find("heroTop").GetComponent<SpriteRenderer>().sprite.name);
		// Escape put the saved photo away, so the next photo can be saved.
		Play.Run("tap MainHero", "tap PhotoBtn");
		Assert.True(Shop.Shown("save"));
		Assert.False(Shop.Shown("SaveImage"));
	}

	[Fact]
	public void EscapeInTheShopAsksToLeaveNoResumesYesOpensTheMenuAndInAStepGoesBack()
	{
		GameManager gm = Play.OpenShop();
		Play.Run("key escape");
		Assert.True(Shop.Shown("ExitMsg"));
		Play.Run("tap No");
		Assert.False(Shop.Shown("ExitMsg"));
		// No hides the message and leaves gm.Paused false, clearing the pause that Escape set.
		Assert.False(gm.Paused);
		// With the colour cut step open, Escape steps back instead of asking: the selection
		// closes, no ExitMsg shows and all four customers stay.
		Play.Run("tap " + Shop.Customers()[0].name, "wait 1.2", "tap Box1", "key escape", "wait 0.1");
		Assert.False(Shop.Shown("ColorCutSelection"));
		Assert.False(Shop.Shown("ExitMsg"));
		Assert.Equal(4, Shop.Customers().Length);
		// Back in the plain shop, Escape asks again and Yes loads MenuScene.
		Play.Run("key escape", "tap Yes");
		Assert.Equal("MenuScene", Host.SceneName);
	}

	[Fact]
	public void TappingAPropAnimatesItWhileHeldWithParticlesAndEarlyASound()
	{
		Play.Open("GameScene");
		foreach (string prop in new[] { "plant", "clock", "mirror" })
		{
			// Reports are cleared for each prop, so each check sees only the sounds and particles
			// of that prop's press.
			Host.Reports.Clear();
			Play.Run("press " + prop);
			// The animplay flag is true only while the prop is held; release sets it false again.
			Assert.True(Play.Find(prop).GetComponent<Animator>().GetBool("animplay"));
			Assert.True(Play.Reported("particles: ClickParticles"));
			Assert.True(Play.Reported("sound: ClickBreakSnd"));
			Play.Run("release");
			Assert.False(Play.Find(prop).GetComponent<Animator>().GetBool("animplay"));
		}
	}

	[Fact]
	public void OnAndroidAdsAreAskedForWhereTheScriptsName()
	{
		// Starts at the loading scene so the ad plug-in is set up there; 2.5 s passes the 2 s move
		// to GameScene before cleaning.
		Play.Open(Scenes.Loading, 1, RuntimePlatform.Android);
		Play.Run("wait 2.5", Shop.Clean, "wait 1.5", "tap DoorOb", "wait 36");
		Assert.True(Play.Reported("ad: admob banner SmartBanner bottom"));
		// Opening a pattern box loads an interstitial and moves the banner to the top, without
		// showing the interstitial yet.
		Play.Run("tap " + Shop.Customers()[0].name, "wait 1.2", "tap Box1");
		Assert.True(Play.Reported("ad: admob interstitial loaded"));
		Assert.True(Play.Reported("ad: admob banner SmartBanner top"));
		Assert.False(Play.Reported("ad: admob interstitial shown"));
		// Clearing the reports means the bottom banner counted next comes from going back, not
		// from the first one.
		Host.Reports.Clear();
		Play.Run("tap FromcolorbackBtn");
		Assert.True(Play.Reported("ad: admob banner SmartBanner bottom"));
		foreach (GameObject c in Shop.Customers())
			Play.Run("tap " + c.name, "wait 1.2", "tap backBtn", "wait 10");
		// After the fourth customer the loaded interstitial is shown, and removing the banner is
		// the last ad report of all.
		Assert.True(Play.Reported("ad: admob interstitial shown"));
		Assert.True(Shop.Shown("todaysService"));
		Assert.Equal("ad: admob banner removed", Host.Reports.Last(r => r.StartsWith("ad:")));
	}
}

public class ShopRuleTests
{
	[Fact]
	public void TheFourCustomersWantFourDifferentDressTypes()
	{
		Play.OpenShop();
		Assert.Equal(new[] { 1, 2, 3, 4 }, Shop.Wishes().OrderBy(t => t));
	}

	[Fact]
	public void TheVacuumSwallowsOnlyWhatItsNozzlePassesOverAndTheDoorWaitsForAll()
	{
		Play.Open("GameScene");
		Play.Run("drag vaccum -5,-2.5 6,-2.5", "wait 1.5", "tap DoorOb");
		// One sweep along y -2.5 takes waste1 to waste6 only; while waste is left, the door hand
		// and the open door stay hidden even after DoorOb is tapped.
		Assert.All(Enumerable.Range(1, 11), i => Assert.Equal(i > 6, Shop.Shown("waste" + i)));
		Assert.False(Shop.Shown("DoorHand"));
		Assert.False(Shop.Shown("Doorbigimage"));
		// The second sweep along y -4 takes the rest, and the door hand shows 1.5 s later.
		Play.Run("drag vaccum -5,-4 6,-4", "wait 1.5");
		Assert.All(Enumerable.Range(1, 11), i => Assert.False(Shop.Shown("waste" + i)));
		Assert.True(Shop.Shown("DoorHand"));
	}

	[Fact]
	public void CashCountsOnlyOnMatchingSlotsAndTheRegisterWaitsForAllTen()
	{
		Shop.DressMade();
		// Pieces dragged to the wrong slot are not counted and come to rest at (2.9, -3.8) and
		// (-1, -3.8); tapping Bag without the bill brings no next button.
		Play.Run("tap CustBag", "drag green1 -6.5,-5 goldslot", "drag silver3 2.5,-5 greenslot", "tap Bag");
		Assert.Equal(new Vector3(2.9f, -3.8f, 0), Play.Find("green1").transform.position);
		Assert.Equal(new Vector3(-1f, -3.8f, 0), Play.Find("silver3").transform.position);
		Assert.False(Shop.Shown("CashCounterNextBtn"));
		// Nine correct pieces and 4.5 s still give no bill; the tenth brings it after another 4.5
		// s.
		Play.Run(Shop.Sort.Take(9).ToArray());
		Play.Run("wait 4.5");
		Assert.False(Shop.Shown("bill"));
		Play.Run(Shop.Sort.Last(), "wait 4.5");
		Assert.True(Shop.Shown("bill"));
	}

	[Fact]
	public void EscapePausesOnlyInTheShopAndAPauseHoldsTheCustomers()
	{
		GameManager gm = Play.OpenShop();
		string cust = Shop.Customers()[0].name;
		// While Escape has paused the shop, tapping a customer opens no dress selection.
		Play.Run("key escape", "tap " + cust, "wait 1.2");
		Assert.False(Shop.Shown("dressselection"));
		// Once the selection is open, Escape shows no ExitMsg and leaves the selection open.
		Play.Run("tap No", "tap " + cust, "wait 1.2", "key escape");
		Assert.True(Shop.Shown("dressselection"));
		Assert.False(Shop.Shown("ExitMsg"));
		// In the dress-up scene, Escape closes it within 0.1 s and leaves the shop unpaused.
		Play.Run("tap closeBtn", "tap MainHero", "key escape", "wait 0.1");
		Assert.False(Shop.Shown("HeroDressUpScene"));
		Assert.False(Shop.Shown("ExitMsg"));
		Assert.False(gm.Paused);
	}

	[Fact]
	public void APropSoundsWhileCustomersWaitButNotWhileOneIsServed()
	{
		Play.OpenShop();
		Play.Run("tap plant");
		Assert.True(Play.Reported("sound: ClickBreakSnd"));
		Play.Run("tap " + Shop.Customers()[0].name, "wait 1.2");
		Host.Reports.Clear();
		// With a customer being served, the tapped prop still gives particles but no
		// ClickBreakSnd, unlike the tap while the customers only waited.
		Play.Run("tap plant");
		Assert.True(Play.Reported("particles: ClickParticles"));
		Assert.False(Play.Reported("sound: ClickBreakSnd"));
	}
}
