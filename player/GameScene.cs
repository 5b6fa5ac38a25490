// Builder of GameScene: the shop, customers, dress selection, cash counter, dress-up and the day's end (the steps are in GameSceneSteps).
using UnityEngine;
using UnityEngine.UI;

static partial class GameScene
{
	/// <summary>
	/// Root object of the scene. GameManager, CheckingCharPos and HeroInGameScene all sit on it, so
	/// the builders below pass those components around instead of looking them up.
	/// </summary>
	public static GameObject World;
	/// <summary>
	/// Set once in Build and read by every builder here. GameSceneSteps.Build copies it, so it must
	/// be assigned before that call.
	/// </summary>
	public static GameManager gm;
	/// <summary>
	/// X of the four standing spots, one per customer path in Customers. StandX[2] = 0 puts the
	/// third customer's stops at (0, 1.2) and (0, -1).
	/// </summary>
	static readonly float[] StandX = { -5, -2.5f, 0, 2.5f };

	/// <summary>
	/// Order matters: the components must exist before Shop and Customers receive them, and
	/// GameSceneSteps.Build runs last because it reads gm.
	/// </summary>
	public static void Build()
	{
		World = new GameObject("World");
		gm = World.AddComponent<GameManager>();
		CheckingCharPos pos = World.AddComponent<CheckingCharPos>();
		HeroInGameScene heroIn = World.AddComponent<HeroInGameScene>();
		// Every public AudioClip field of GameManager gets a clip named after the field, so a new
		// clip field is filled without a line here. MainSound is an AudioSource, not a clip, so it
		// is set up separately.
		foreach (var f in typeof(GameManager).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(gm, Make.Clip(f.Name));
		gm.MainSound = Make.Obj("MainSound").AddComponent<AudioSource>();
		gm.MainSound.clip = Make.Clip("MainSound");
		Shop(heroIn);
		Customers(pos);
		Selection();
		CashDesk();
		DressUp();
		DayEnd();
		GameSceneSteps.Build();
	}

	/// <summary>
	/// Sets scale on x and y only, keeping z at 1, and returns the same object so a call can wrap a
	/// Make call.
	/// </summary>
	static GameObject Scale(GameObject go, float x, float y)
	{
		go.transform.localScale = new Vector3(x, y, 1);
		return go;
	}

	/// <summary>
	/// A tappable prop with the given tag. Every prop given the same sparks object shares that one
	/// particle system through ClickAnim.
	/// </summary>
	static GameObject Prop(string name, GameObject parent, float x, float y, string tag, GameObject sparks)
	{
		GameObject go = Make.Tap(name, parent, x, y, true, tag);
		// Props tagged "table" get no Animator; all others do.
		if (tag != "table") go.AddComponent<Animator>();
		ClickAnim c = go.AddComponent<ClickAnim>();
		c.particlesSys = sparks;
		// Reads the ParticleSystem off sparks, so Shop must add that component before its first
		// Prop call.
		c.particles = sparks.GetComponent<ParticleSystem>();
		return go;
	}

	static void Shop(HeroInGameScene heroIn)
	{
		GameObject shop = gm.MainGameObjects = Make.Obj("MainGameObjects");
		// The shared click sparks. The ParticleSystem is added on the next line, ahead of the Prop
		// calls that read it.
		GameObject sparks = gm.clickparticle = Make.Obj("ClickParticles", shop);
		sparks.AddComponent<ParticleSystem>();
		gm.tables = Scale(Prop("tables", shop, 0, -3.8f, "table", sparks), 8, 1);
		Prop("plant", shop, 8.2f, -3.5f, "others", sparks);
		Prop("clock", shop, 1.5f, 4.2f, "others", sparks);
		Prop("mirror", shop, -2.5f, 3.8f, "mirror", sparks);
		gm.DressBox1 = Make.Tap("DressBox1", shop, -6.5f, 3.5f);

		// Door tap scaled to 1.2 by 3.5. DoorImage is made at the same spot, inactive, and is also
		// handed to the vacuum.
		GameObject door = Scale(Make.Tap("DoorOb", shop, -8, 0.5f), 1.2f, 3.5f);
		door.AddComponent<Animator>();
		door.AddComponent<ClickDoor>().Doorbigimage = Make.Obj("Doorbigimage", shop, 0, -6, false);
		gm.DoorImage = Make.Obj("DoorImage", shop, -8, 0.5f, false);
		gm.closedDoor = Make.Sprite("closedDoor");

		GameObject vac = Make.Tap("vaccum", shop, -7, -3.5f);
		vac.AddComponent<Animator>();
		DragVacum v = vac.AddComponent<DragVacum>();
		v.collideOb = Make.Obj("collideOb", shop, -6.5f, -4.5f);
		v.particlesSys = Make.Obj("VacumParticles", shop);
		v.particles = v.particlesSys.AddComponent<ParticleSystem>();
		v.mainobparticle = Make.Obj("WasteParticles", shop);
		v.mainparticles = v.mainobparticle.AddComponent<ParticleSystem>();
		v.Hand = Make.Obj("VacumHand", shop, -7, -2.6f);
		v.Hand.AddComponent<Animator>();
		v.DoorHand = Make.Obj("DoorHand", shop, -7, 0.5f, false);
		v.DoorHand.AddComponent<Animator>();
		// Same object as gm.DoorImage, which is why that one is created earlier in this method.
		v.DoorImage = gm.DoorImage;
		v.VacumHeat = Make.Obj("VacumHeat", shop);
		v.object1 = new GameObject[11];
		// Eleven waste pieces in two rows. waste1 to waste6 sit at y -1 from x -4.5 in steps of 2,
		// so waste6 is at 5.5. waste7 to waste11 sit at y -2.5 from x -3.5, so waste11 is at 4.5.
		for (int i = 0; i < 11; i++)
			v.object1[i] = i < 6 ? Make.Obj("waste" + (i + 1), shop, -4.5f + 2 * i, -1) : Make.Obj("waste" + (i + 1), shop, -3.5f + 2 * (i - 6), -2.5f);

		// Make.Obj sets world positions, so the children below are placed by absolute x,y, not
		// relative to the hero. The hero's 1 by 2 scale does not move where they start.
		GameObject hero = gm.MainGameHero = Scale(Make.Tap("MainHero", shop, 7.2f, -0.5f), 1, 2);
		hero.AddComponent<Animator>();
		hero.AddComponent<heroItemsButtonClick>();
		heroIn.TopDress = Make.Obj("heroTop", hero, 7.2f, 0);
		heroIn.BottomDress = Make.Obj("heroBottom", hero, 7.2f, -1);
		heroIn.Caps = Make.Obj("heroCap", hero, 7.2f, 0.5f, false);
		heroIn.otheritems = Make.Obj("heroItem", hero, 7.7f, -0.5f, false);
		gm.HeroPops = Make.Obj("HeroPops", shop, 7.2f, 2, false);
		// The five pop children start active but stay hidden while their HeroPops parent is
		// inactive.
		for (int i = 0; i < 5; i++) Make.Obj("HeroPop" + (i + 1), gm.HeroPops, 7.2f, 2);
		gm.GameSceneHand = Make.Obj("GameSceneHand", shop, 6.2f, -2.2f, false);
		gm.GameSceneHand.AddComponent<Animator>();
		// Inactive bag tap just below the hand hint at (6.2, -2.2).
		gm.CustBag = Make.Tap("CustBag", shop, 6.2f, -3, false);
		gm.CustBag.AddComponent<gameButtonScript>();
		gm.CustBagSprite = Make.Sprite("CustBagSprite");

		GameObject canvas = new GameObject("Canvas");
		gm.MainCashBox = Make.Image("MainCashBox", canvas);
		gm.MainCashtext = Make.Text("MainCashtext", canvas).gameObject;
		gm.MainDayBox = Make.Obj("MainDayBox", canvas);
		gm.MainLeveltext = Make.Text("MainLeveltext", gm.MainDayBox).gameObject;

		GameObject fx = Make.Obj("MainEffect", null, -5, -0.5f);
		fx.AddComponent<ParticleSystem>();
		// fx is built with no parent and handed to Host.Prefab; gm keeps what that call returns,
		// not fx.
		gm.MainEffect = Host.Prefab(fx);
		gm.MainSceneparticleObj = Make.Obj("MainSceneparticleObj", null, 0, 0, false);
		gm.MainSceneparticle = gm.MainSceneparticleObj.AddComponent<ParticleSystem>();
	}

	/// <summary>
	/// Unlike Make.Obj it adds no SpriteRenderer or collider, so a point is only a position.
	/// </summary>
	static GameObject Point(string name, GameObject parent, float x, float y)
	{
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static void Customers(CheckingCharPos pos)
	{
		GameObject paths = new GameObject("Paths");
		var p = new GameObject[4][];
		for (int i = 0; i < 4; i++)
		{
			string n = "CharPos" + (i + 1) + "_";
			// Each path has three stops: the door at (-8, -1), a spot at y 1.2 over the stand x,
			// then y -1. For i = 1 these are CharPos2_1 (-8, -1), CharPos2_2 (-2.5, 1.2) and
			// CharPos2_3 (-2.5, -1).
			p[i] = new[] { Point(n + 1, paths, -8, -1), Point(n + 2, paths, StandX[i], 1.2f), Point(n + 3, paths, StandX[i], -1) };
		}
		pos.CharPos1 = p[0];
		pos.CharPos2 = p[1];
		pos.CharPos3 = p[2];
		pos.CharPos4 = p[3];
		// Leaving route: first to (5, -1), then back to the door point (-8, -1) that every path
		// starts from.
		pos.HappyOut = new[] { Point("HappyOut1", paths, 5, -1), Point("HappyOut2", paths, -8, -1) };
		pos.Character = new GameObject[4];
		pos.SingleChar = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Each customer starts at the door point at twice the height. It is tagged char1 to
			// char4, matching its number.
			GameObject c = Scale(Make.Tap("Cust" + (i + 1), null, -8, -1, true, "char" + (i + 1)), 1, 2);
			Animator a = c.AddComponent<Animator>();
			// Passes the method names showAfterCall and showAfterCry for the Call and Cry clips,
			// both at 1 second.
			a.AddClipEvent("Call", "showAfterCall", 1f);
			a.AddClipEvent("Cry", "showAfterCry", 1f);
			c.AddComponent<CharMoving>();
			// pos keeps what Host.Prefab returns for each built customer, not the built object
			// itself. The same goes for SingleChar.
			pos.Character[i] = Host.Prefab(c);
			pos.SingleChar[i] = Host.Prefab(Make.Obj("SingleChar" + (i + 1)));
		}
	}

	static void Selection()
	{
		gm.shade = Make.Obj("shade", null, 0, 0, false);
		// z is set to -1 before any child is made, so every child created below inherits -1
		// through Make.Obj's parent z.
		GameObject sel = gm.dressselection = Make.Z(Make.Obj("dressselection", null, 0, 0, false), -1);
		Make.Tap("closeBtn", sel, 8, 4.2f).AddComponent<gameButtonScript>();
		Make.Tap("backBtn", sel, -8, 4.2f).AddComponent<gameButtonScript>();
		gm.dressselectionPatterns = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject pat = gm.dressselectionPatterns[i] = Make.Obj("dressPatterns" + (i + 1), sel, 0, 0, false);
			// Six boxes per pattern in three columns and two rows. b % 3 picks x -6, -3.5 or -1,
			// and b < 3 picks y 1.5, else -1.5, so Box5 (b = 4) sits at (-3.5, -1.5).
			for (int b = 0; b < 6; b++) Make.Tap("Box" + (b + 1), pat, -6 + 2.5f * (b % 3), b < 3 ? 1.5f : -1.5f).AddComponent<gameButtonScript>();
		}
		gm.Popup = Make.Sprite("Popup");
		// Four sprite sets of six, one per pattern panel, matching its six boxes in count.
		gm.Dress1 = Make.Sprites("Dress1_", 6);
		gm.Dress2 = Make.Sprites("Dress2_", 6);
		gm.Dress3 = Make.Sprites("Dress3_", 6);
		gm.Dress4 = Make.Sprites("Dress4_", 6);
	}

	static void CashDesk()
	{
		GameObject cs = gm.CashCounterScene = Make.Obj("CashCounterScene", null, 0, 0, false);
		CashCounter cc = cs.AddComponent<CashCounter>();
		cc.Counter = new GameObject[3];
		// Three counter images at one spot; only Counter1 starts active.
		for (int i = 0; i < 3; i++) cc.Counter[i] = Make.Obj("Counter" + (i + 1), cs, -4, 3.5f, i == 0);
		string[] kinds = { "gold", "silver", "hash", "green" };
		// Four slots at x -6.5, -3.5, -0.5 and 2.5, each tagged with its kind plus "coin", so
		// goldslot is tagged goldcoin.
		for (int k = 0; k < 4; k++) Scale(Make.Tap(kinds[k] + "slot", cs, -6.5f + 3 * k, 0, true, kinds[k] + "coin"), 2.4f, 3.4f);
		// Kind index per cash piece. The first ten are three gold, three silver, two hash and two
		// green; the last four are one of each kind.
		int[] kindOf = { 0, 0, 0, 1, 1, 1, 2, 2, 3, 3, 0, 1, 2, 3 };
		var count = new int[4];
		cc.Cash = new GameObject[14];
		for (int i = 0; i < 14; i++)
		{
			int k = kindOf[i];
			// count[k] is pre-incremented, so names are numbered per kind. The ten row pieces sit
			// at y -3.8 from x -7.5 in steps of 1.3, and the last four sit above their slot. For
			// example, i = 12 is the third hash piece: hash3 at (-0.5, 1.1).
			cc.Cash[i] = Make.Drag(kinds[k] + (++count[k]), cs, i < 10 ? -7.5f + 1.3f * i : -6.5f + 3 * k, i < 10 ? -3.8f : 1.1f, true, kinds[k]);
			// Only the ten row pieces start with dragging enabled; the four above the slots start
			// disabled.
			cc.Cash[i].AddComponent<CashDragScript>().enabled = i < 10;
		}
		cc.bill = Make.Drag("bill", cs, -3.9f, 2.5f, false);
		cc.bill.AddComponent<CashDragScript>();
		cc.bag = Scale(Make.Drag("Bag", cs, 6.5f, 0), 2.5f, 3);
		cc.bag.AddComponent<CashDragScript>();
		cc.CounterNextBtn = Make.Tap("CashCounterNextBtn", cs, 7.5f, 4, false);
		cc.CounterNextBtn.AddComponent<gameButtonScript>();
		cc.cashTextOb = Make.Obj("cashTextOb", cs, -4, 4.4f, false);
		Make.Text("cashText", cc.cashTextOb);
		cc.CashCounterHand = Make.Obj("CashCounterHand", cs, 0, -2, false);
		cc.CashCounterHand.AddComponent<Animator>();
	}

	/// <summary>
	/// Adds heroItemsButtonClick, where GameSceneSteps.Btn adds gameButtonScript.
	/// </summary>
	static GameObject Btn(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject g = Make.Tap(name, parent, x, y, active);
		g.AddComponent<heroItemsButtonClick>();
		return g;
	}

	static void DressUp()
	{
		// z -1 is set before any child is made, so all children inherit it.
		GameObject ds = gm.HeroDressUpScene = Make.Z(Make.Obj("HeroDressUpScene", null, 0, 0, false), -1);
		HeroDressUpScene h = ds.AddComponent<HeroDressUpScene>();
		h.hero = Make.Obj("hero", ds, 2, -0.5f);
		h.hero.AddComponent<Animator>();
		h.TopDress = Make.Obj("top", h.hero, 2, 0);
		h.BottomDress = Make.Obj("bottom", h.hero, 2, -1.2f);
		h.Caps = Make.Obj("cap", h.hero, 2, 1.2f, false);
		h.otheritems = Make.Obj("item", h.hero, 2.8f, -0.5f, false);
		h.MainBox = Make.Obj("MainBox", ds, -7.5f, 0);
		// Five category boxes in one column at x -7.5, from y 3 down to -3 in steps of 1.5.
		for (int i = 0; i < 5; i++) Btn("box" + (i + 1), h.MainBox, -7.5f, 3 - 1.5f * i);
		h.Expand = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject e = h.Expand[i] = Make.Obj("Expand" + (i + 1), ds, -4.5f, 0, false);
			// Six objects per panel in two columns and three rows. j % 2 picks x -5.5 or -4, and j
			// / 2 picks y 2, 0.5 or -1, so objects4 (j = 3) is at (-4, 0.5).
			for (int j = 0; j < 6; j++) Btn("objects" + (j + 1), e, -5.5f + 1.5f * (j % 2), 2 - 1.5f * (j / 2));
			Btn("close", e, -3.5f, 3.5f);
		}
		h.BackBtn = Btn("HeroBackBtn", ds, -8, 4.3f);
		h.PhotoBtn = Btn("PhotoBtn", ds, 8, 4.3f);
		// save and SaveImage live under the inactive frame, so they show only once the frame is
		// turned on. Saveok also starts inactive itself.
		GameObject frame = gm.PhotoFrame = Make.Obj("PhotoFrame", ds, 2, 0, false);
		h.SaveBtn = Btn("save", frame, 6, -3.5f);
		h.SaveImage = Make.Obj("SaveImage", frame, 2, 3.8f, false);
		h.Saveok = Btn("OkBtn", frame, 6, -2, false);
		h.blackImage = Make.Obj("blackImage", ds, 0, 0, false);
		gm.HeroTopDress = Make.Sprites("HeroTopDress", 7);
		gm.HeroTopDressFrock = Make.Sprites("HeroTopDressFrock", 7);
		gm.HeroBottomDress = Make.Sprites("HeroBottomDress", 7);
		gm.HeroCaps = Make.Sprites("HeroCaps", 7);
		gm.HeroHandItems = Make.Sprites("HeroHandItems", 7);
	}

	static void DayEnd()
	{
		// z -2 is set before any child is made, so the Yes and No buttons inherit it.
		GameObject exit = gm.ExitMsg = Make.Z(Make.Obj("ExitMsg", null, 0, 0, false), -2);
		// Make.Button stores gm.ExitClick as the ClickEvent action, which runs when the button is
		// pressed.
		Make.Button("Yes", exit, -1.5f, -1, gm.ExitClick);
		Make.Button("No", exit, 1.5f, -1, gm.ExitNotClick);
		GameObject ts = gm.todaysService = Make.Z(Make.Obj("todaysService", null, 0, 0, false), -2);
		Make.Obj("serviceTitle", ts, 0, 3.5f);
		gm.Imagesource1 = new Image[4];
		for (int i = 0; i < 4; i++)
		{
			// Four service cards at x -6, -2, 2 and 6, each box at its card's spot.
			// gm.Imagesource1 keeps each card's Image.
			GameObject c = Make.Obj("service" + (i + 1), ts, -6 + 4 * i, 0.5f);
			Make.Obj("serviceBox" + (i + 1), c, -6 + 4 * i, 0.5f);
			gm.Imagesource1[i] = Make.Image("serviceDress" + (i + 1), c);
			Make.Text("servicePrice" + (i + 1), c);
		}
		Make.Button("NightBtn", ts, 0, -3.5f, gm.GoToNightScene);
		GameObject night = gm.Night = Make.Obj("Night", null, 0, 0, false);
		// The Night animator's anim clip gets an event naming GoingToOtherScene at 2 seconds.
		night.AddComponent<Animator>().AddClipEvent("anim", "GoingToOtherScene", 2f);
		NightScript n = night.AddComponent<NightScript>();
		// Both pages start inactive under Night.
		n.menupage = Make.Obj("menupage", night, 0, 0, false);
		n.loadingPage = Make.Obj("loadingPage", night, 0, 0, false);
	}
}
