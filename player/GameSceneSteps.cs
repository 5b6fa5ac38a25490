// Builder of the GameScene's step scenes, fabric to decorating, as the editor laid them out (called by GameScene.Build).
using UnityEngine;
using UnityEngine.UI;

static class GameSceneSteps
{
	/// <summary>
	/// Copied from GameScene.gm when Build starts, and every builder here reads it. It stays null
	/// until GameScene.Build has created the GameManager.
	/// </summary>
	static GameManager gm;
	/// <summary>
	/// Four prefixes joined with names and indices to form both object names and the field names
	/// Set writes. In each 4-by-6 loop below, t picks the prefix.
	/// </summary>
	static readonly string[] Kinds = { "BT", "GT", "BB", "GB" };

	public static void Build()
	{
		gm = GameScene.gm;
		Fabric();
		Drawing();
		Cutting();
		Stitching();
		ButtonFixing();
		Ironing();
		Decorating();
	}

	/// <summary>
	/// Writes a public field by name through reflection. If the type has no such field, GetField
	/// returns null and SetValue throws, so every name built below must match a field exactly.
	/// </summary>
	static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

	/// <summary>
	/// Only works on objects from Make.Tap or Make.Drag, the ones that carry a BoxCollider2D.
	/// Returns the object for chaining.
	/// </summary>
	static GameObject Size(GameObject go, float w, float h)
	{
		go.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	/// <summary>
	/// Adds gameButtonScript, where GameScene's Btn adds heroItemsButtonClick instead.
	/// </summary>
	static GameObject Btn(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject g = Make.Tap(name, parent, x, y, active);
		g.AddComponent<gameButtonScript>();
		return g;
	}

	/// <summary>
	/// A hint hand at 0, 0 with an Animator; the caller decides whether it starts active.
	/// </summary>
	static GameObject Hand(string name, GameObject parent, bool active = true)
	{
		GameObject g = Make.Obj(name, parent, 0, 0, active);
		g.AddComponent<Animator>();
		return g;
	}

	/// <summary>
	/// Makes a parentless particle object and returns what Host.Prefab gives back for it.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = Make.Obj(name);
		g.AddComponent<ParticleSystem>();
		return Host.Prefab(g);
	}

	/// <summary>
	/// n objects named prefix1 to prefixn, all at 0, 0 and inactive by default.
	/// </summary>
	static GameObject[] Objs(string prefix, GameObject parent, int n, bool active = false)
	{
		var a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Make.Obj(prefix + (i + 1), parent, 0, 0, active);
		return a;
	}

	/// <summary>
	/// Make.Image places the object at 0, 0, so the position is set afterwards.
	/// </summary>
	static Image Img(string name, GameObject parent, float x, float y)
	{
		Image i = Make.Image(name, parent);
		i.transform.position = new Vector3(x, y, 0);
		return i;
	}

	static void Fabric()
	{
		GameObject s = gm.ColorCutSelection = Make.Obj("ColorCutSelection", null, 0, 0, false);
		Make.Obj("fabricPanel", s);
		// Fabric tap tagged cloth1 with a 7.4 by 3 collider; the seven design cloths are laid on
		// the same spot.
		Size(Make.Tap("fabric", s, -0.7f, -0.5f, true, "cloth1"), 7.4f, 3);
		gm.designCloths = new GameObject[7];
		// Only designCloth1 starts active; all seven are tagged cloth.
		for (int i = 0; i < 7; i++) gm.designCloths[i] = Make.Obj("designCloth" + (i + 1), s, -0.7f, -0.5f, i == 0, "cloth");
		// Twelve colour drags in two columns (x 5.6 or 7) and six rows stepping down by 1.3 from y
		// 3.6, so color7 (i = 6) lands at (5.6, -0.3). Each tag matches its name.
		for (int i = 0; i < 12; i++) Make.Drag("color" + (i + 1), s, 5.6f + 1.4f * (i % 2), 3.6f - 1.3f * (i / 2), true, "color" + (i + 1)).AddComponent<ClothColorDrag>();
		GameObject items = gm.MeasureItems = Make.Obj("MeasureItems", s);
		// Kept so the lengthBox OK button below can call this instance's okPress.
		ClothColorDrag tapeDrag = Make.Drag("measuretape", items, -7.2f, -3.5f, true, "measuretape").AddComponent<ClothColorDrag>();
		Make.Drag("scissors", s, -5.5f, -3.5f, true, "scissorcolorselect").AddComponent<ClothColorDrag>();
		GameObject canvas = gm.CanvasDressSelect = Make.Obj("CanvasDressSelect", s, 0, 0, false);
		Image tape = gm.tape = Img("tape", canvas, -6.4f, 2.5f);
		tape.gameObject.AddComponent<BoxCollider2D>();
		MeasureTape mt = tape.gameObject.AddComponent<MeasureTape>();
		// DragEvent runs Moves every frame while the tape is held, from OnMouseDown to OnMouseUp.
		tape.gameObject.AddComponent<DragEvent>().onDrag = mt.Moves;
		mt.material = new Material("material");
		mt.scissor = Make.Sprite("scissor");
		float[] bands = { -4.05f, -3.35f, -2.55f, -1.8f, -1.05f, -0.3f, 0.5f, 1.4f, 2.25f, 2.75f };
		mt.DrawPoint = new Image[20];
		// Twenty points in ten columns, two per column. i / 2 picks the x from bands; even i goes
		// at y 0.9 and odd i at 0.3, so DrawPoint7 (i = 6) is at (-1.8, 0.9). All sit under the
		// inactive CanvasDressSelect.
		for (int i = 0; i < 20; i++) mt.DrawPoint[i] = Img("DrawPoint" + (i + 1), canvas, bands[i / 2], i % 2 == 0 ? 0.9f : 0.3f);
		gm.Clothlength = Make.Text("Clothlength", s).gameObject;
		gm.FabricSceneHand = Hand("FabricSceneHand", s, false);
		gm.ScissorForMeasureCut = Make.Obj("ScissorForMeasureCut", s, 0, 0, false);
		GameObject box = gm.box1 = Make.Obj("lengthBox", s, -6.3f, 0, false);
		Make.Text("required", box);
		Make.Text("current", box);
		Make.Button("OK", box, -6.3f, -1, tapeDrag.okPress);
		Btn("FromcolorbackBtn", s, -8.2f, 4.3f);
	}

	static void Drawing()
	{
		GameObject s = gm.DrawingScene = Make.Obj("DrawingScene", null, 0, 0, false);
		GameObject chalk = gm.chalk = Make.Tap("chalk", s, 6.93f, 1.14f);
		// Halved after creation. The tip below is placed by world position, one unit right of and
		// one unit below the chalk.
		chalk.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		ChalkScript cs = chalk.AddComponent<ChalkScript>();
		GameObject tip = Size(Make.Drag("chalkCollider", chalk, 7.93f, 0.14f), 0.3f, 0.3f);
		// DrawScript on the tip gets the chalk object itself, as does the hand's
		// ChalkHandMovemnet.
		tip.AddComponent<DrawScript>().chalk = chalk;
		cs.spriteName1 = Make.Sprite("spriteName1");
		cs.spriteName2 = Make.Sprite("spriteName2");
		cs.particleObj = Make.Obj("chalkParticle", s);
		cs.particle1 = cs.particleObj.AddComponent<ParticleSystem>();
		cs.MainEffect = Prefab("chalkEffect");
		cs.hand = Make.Obj("chalkHand", s, 0, 0, false);
		ChalkHandMovemnet hm = cs.hand.AddComponent<ChalkHandMovemnet>();
		hm.chalk = chalk;
		hm.chalkCollider = tip;
		cs.Cloth = Objs("drawCloth", s, 7);
		// 24 items: six patterns for each of the four prefixes. Item t, p goes at index t * 6 + p,
		// so t = 2, p = 3 is index 15.
		cs.DressItems = new GameObject[24];
		// Corners of a 4 by 4 square, clockwise from top left: (-2, 2), (2, 2), (2, -2), (-2, -2).
		float[] dx = { -2, 2, 2, -2 }, dy = { 2, 2, -2, -2 };
		for (int t = 0; t < 4; t++)
			for (int p = 0; p < 6; p++)
			{
				GameObject item = cs.DressItems[t * 6 + p] = Make.Obj(Kinds[t] + "DressItem" + (p + 1), s, 0, 0, false);
				var pieces = new GameObject[4];
				var dots = new GameObject[4];
				for (int j = 0; j < 4; j++)
				{
					// Outline j sits at the middle of the edge from corner j to the next, wrapping
					// with % 4: outline1 (0, 2), outline2 (2, 0), outline3 (0, -2), outline4 (-2,
					// 0). Dot j sits on corner j.
					pieces[j] = Make.Obj("outline" + (j + 1), item, (dx[j] + dx[(j + 1) % 4]) / 2, (dy[j] + dy[(j + 1) % 4]) / 2, false);
					dots[j] = Size(Make.Tap("dot" + (j + 1), item, dx[j], dy[j]), 0.4f, 0.4f);
				}
				// ChalkScript needs a public field for every prefix and pattern number from 1 to
				// 6, or Set throws.
				Set(cs, Kinds[t] + "DressPiece" + (p + 1), pieces);
				Set(cs, Kinds[t] + "numberPiece" + (p + 1), dots);
			}
		gm.DrawSceneHand = Hand("DrawSceneHand", s, false);
		cs.BackBtn = Btn("fromDrawingbackBtn", s, -8.2f, 4.3f);
	}

	static void Cutting()
	{
		GameObject s = gm.CuttingScene = Make.Obj("CuttingScene", null, 0, 0, false);
		CuttingAddingDress cad = s.AddComponent<CuttingAddingDress>();
		// One scissor object is stored in both gm and the CuttingAddingDress component.
		GameObject sc = gm.scissor = cad.scissor = Size(Make.Drag("scissor", s, 6.5f, 1), 0.8f, 0.8f);
		ScissorScript ss = sc.AddComponent<ScissorScript>();
		sc.AddComponent<scissordrawlines>().material = new Material("material");
		sc.AddComponent<ScissorCollider>().scissor = sc;
		ss.NextBtn = Btn("CuttingnextBtn", s, 7.8f, -4.3f, false);
		gm.CutSceneHand = Make.Obj("CutSceneHand", s);
		gm.CutSceneHand.AddComponent<ScissorHandMovement>().scissor = sc;
		Btn("FromCuttingbackBtn", s, -8.2f, 4.3f);
		// Corners of the cutting rectangle, clockwise from top left. The piece positions on the
		// next line lie just outside the top, right, bottom and left edges.
		Vector2[] corner = { new Vector2(-2.5f, 4), new Vector2(2.5f, 4), new Vector2(2.5f, -2), new Vector2(-2.5f, -2) };
		Vector2[] piece = { new Vector2(0, 4.6f), new Vector2(3.1f, 1), new Vector2(0, -2.6f), new Vector2(-3.1f, 1) };
		for (int t = 0; t < 4; t++)
			for (int p = 0; p < 6; p++)
			{
				GameObject set = Make.Obj(Kinds[t] + "Cut" + (p + 1), s);
				var pieces = new GameObject[4];
				var groups = new GameObject[4];
				for (int j = 0; j < 4; j++)
				{
					pieces[j] = Make.Obj("piece" + (j + 1), set, piece[j].x, piece[j].y, false);
					groups[j] = Make.Obj("cut" + (j + 1), set, 0, 0, false);
					Vector2 a = corner[j], b = corner[(j + 1) % 4];
					// Three dots per edge at fractions 0, 0.5 and 1. Edge 1 from (-2.5, 4) to
					// (2.5, 4) gets (-2.5, 4), (0, 4) and (2.5, 4). Adjacent edges both put a dot
					// on their shared corner.
					for (int k = 0; k < 3; k++)
					{
						Vector2 d = a + (b - a) * (k / 2f);
						Size(Make.Tap("cut" + (j + 1) + "dot" + (k + 1), groups[j], d.x, d.y), 0.5f, 0.5f);
					}
				}
				Set(cad, Kinds[t] + "Dress" + (p + 1), pieces);
				Set(cad, Kinds[t] + "Dot" + (p + 1), groups);
				// Three per group, matching the three dots made above for each edge.
				Set(cad, Kinds[t] + "DotCount" + (p + 1), new[] { 3, 3, 3, 3 });
			}
	}

	static void Stitching()
	{
		GameObject s = gm.StitchingScene = Make.Obj("StitchingScene", null, 0, 0, false);
		StitchingScript st = s.AddComponent<StitchingScript>();
		st.Machine = new GameObject[4];
		// Machine[0] is a plain image with no collider. Machine[1] to Machine[3] are inactive
		// trigger drags at z 1 with an Animator.
		st.Machine[0] = Make.Obj("machine", s, 0, 0.8f);
		for (int i = 1; i < 4; i++)
		{
			GameObject m = st.Machine[i] = Make.Z(Make.Drag("machine" + i, s, 0, 0, false), 1);
			Size(m, 0.3f, 0.3f).AddComponent<Animator>();
			m.AddComponent<StitchingMachineHit>();
		}
		st.Needle = new GameObject[3];
		st.NeedleWithThread = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Three needles tagged needle at (0, 2.5), each with a threaded version at the same
			// spot; all start inactive.
			st.Needle[i] = Size(Make.Tap("needle" + (i + 1), s, 0, 2.5f, false, "needle"), 0.6f, 0.6f);
			st.NeedleWithThread[i] = Make.Obj("NeedleWithThread" + (i + 1), s, 0, 2.5f, false);
		}
		st.EffectAnim = Prefab("EffectAnim");
		GameObject thread = st.thread = Make.Tap("thread", s, -6.3f, 0.52f, false);
		thread.AddComponent<threadScript>();
		// The check drag is a child of the thread, 2.5 units to its left, and stays hidden until
		// the thread is turned on.
		Size(Make.Drag("threadCheck", thread, -8.8f, 0.52f), 0.4f, 0.4f).AddComponent<threadCheck>().threadOb = thread;
		st.hand = Hand("stitchHand", s);
		// z -0.5 is set before the cloth's children exist, so clothPiece and the clothColour set
		// inherit it.
		GameObject cloth = Make.Z(Size(Make.Tap("cloth", s, 1, 0), 1.2f, 1.2f), -0.5f);
		ClothMovement cm = cloth.AddComponent<ClothMovement>();
		st.Cloth = Make.Obj("clothPiece", cloth, 1, 0, false);
		st.Cloths = Objs("clothColour", cloth, 7);
		cm.dots = new GameObject[8];
		// Eight dots along y 0 at x 1 to 8, the first on the cloth's centre. Each z is reset to 0,
		// away from the -0.5 it would inherit.
		for (int i = 0; i < 8; i++) cm.dots[i] = Make.Z(Size(Make.Tap("stitchDot" + (i + 1), cloth, 1 + i, 0), 0.3f, 0.3f), 0);
		Btn("StitchingBox1", s, 6.3f, 3.8f);
		GameObject box = gm.ExpandBox = Make.Obj("ExpandBox", s, 0, 0, false);
		// Three needle buttons at x 5, 6.3 and 7.6, y 2.5, hidden until ExpandBox turns on.
		for (int i = 0; i < 3; i++) Btn("need" + (i + 1), box, 5 + 1.3f * i, 2.5f);
	}

	static void ButtonFixing()
	{
		GameObject s = gm.ButtonFixingScene = Make.Obj("ButtonFixingScene", null, 0, 0, false);
		FixingButtonScript fb = s.AddComponent<FixingButtonScript>();
		gm.MainDressType = new GameObject[4];
		for (int t = 0; t < 4; t++)
		{
			// Made with no parent, so these dress types sit outside ButtonFixingScene and are not
			// turned on with it.
			GameObject d = gm.MainDressType[t] = Make.Obj("MainDressType" + (t + 1), null, 0, 0, false);
			for (int p = 0; p < 6; p++)
			{
				GameObject pat = Make.Obj(Kinds[t] + "Dress" + (p + 1), d, 0, 0, false);
				// Replaces the sprite Make.Obj gave with one built from the pattern's name.
				pat.GetComponent<SpriteRenderer>().sprite = new Sprite(pat.name, 3, 4);
				// Only three patterns get two slots: t = 1 with p = 3, and t = 3 with p = 1 or 4.
				// All others get one.
				int slots = (t == 1 && p == 3) || (t == 3 && (p == 1 || p == 4)) ? 2 : 1;
				// For t = 0 it is a zip unless p is 3 or 5; for t = 2 always; for t = 1 and t = 3
				// only when p = 5.
				bool zip = t == 0 ? p != 3 && p != 5 : t == 2 || p == 5;
				// A single slot sits at x 0; a pair sits at -0.8 and 0.8. Each is tagged zibmark
				// or butmark by the zip rule above and gets a 1 by 8 collider.
				for (int k = 0; k < slots; k++) Size(Make.Tap("slot" + (k + 1), pat, slots == 1 ? 0 : k == 0 ? -0.8f : 0.8f, 0.5f, true, zip ? "zibmark" : "butmark"), 1, 8);
				var sprites = new Sprite[7];
				// Seven sprites per pattern, suffixed _1 to _7, written to the field named like
				// the pattern.
				for (int c = 0; c < 7; c++) sprites[c] = new Sprite(Kinds[t] + "DressSprite" + (p + 1) + "_" + (c + 1), 3, 4);
				Set(fb, Kinds[t] + "DressSprite" + (p + 1), sprites);
			}
		}
		// Six button sprites and three zip sprites: the same counts as the zipbut and zib buttons
		// below.
		gm.fancybuttonsSprite = Make.Sprites("fancybuttonsSprite", 6);
		gm.fancyzipsSprite = Make.Sprites("fancyzipsSprite", 3);
		gm.fancybutsWiththreadRed = Make.Sprites("fancybutsWiththreadRed", 6);
		gm.fancybutsWiththreadYellow = Make.Sprites("fancybutsWiththreadYellow", 6);
		gm.fancybutsWiththreadGreen = Make.Sprites("fancybutsWiththreadGreen", 6);
		fb.stitchLastbtnpoint = Make.Sprites("stitchLastbtnpoint", 6);
		Btn("boxbuttonFix", s, 5.5f, -3.8f);
		GameObject buttons = gm.Expandbox1Forbutton = Make.Obj("Expandbox1Forbutton", s, 0, 0, false);
		// Six button choices in two columns (x 5.5 or 7) and three rows (y 3, 1.7 and 0.4).
		for (int i = 0; i < 6; i++) Btn("zipbut" + (i + 1), buttons, 5.5f + 1.5f * (i % 2), 3 - 1.3f * (i / 2));
		GameObject zips = gm.Expandbox2ForZip = Make.Obj("Expandbox2ForZip", s, 0, 0, false);
		for (int i = 0; i < 3; i++) Btn("zib" + (i + 1), zips, 6.2f, 3 - 1.3f * i);
		fb.BtnNeedleWithThread = new GameObject[3];
		// Three inactive threaded needles at (6, -2) with a 4.5 by 1.5 collider. The array slot is
		// filled inside the Size call, before the script is added.
		for (int i = 0; i < 3; i++) Size(fb.BtnNeedleWithThread[i] = Make.Drag("btnNeedle" + (i + 1), s, 6, -2, false), 4.5f, 1.5f).AddComponent<buttonStitchScript>();
		fb.stitchBtns = new GameObject[3];
		// Each slot keeps whatever Host.Prefab returns for its parentless object.
		for (int i = 0; i < 3; i++) fb.stitchBtns[i] = Host.Prefab(Make.Obj("stitchBtn" + (i + 1)));
		fb.StitchHand = Hand("StitchHand", s, false);
		fb.buttonHand1 = Hand("buttonHand1", s);
		fb.particleob = Make.Obj("buttonParticles", s);
		fb.particleobPart = fb.particleob.AddComponent<ParticleSystem>();
		fb.NextBtn = Btn("ButtonFixingnextBtn", s, 7.8f, -4.3f, false);
		Btn("FrombuttonFixingbackBtn", s, -8.2f, 4.3f);
	}

	static void Ironing()
	{
		GameObject s = gm.IroningScene = Make.Obj("IroningScene", null, 0, 0, false);
		IroningMainScript im = s.AddComponent<IroningMainScript>();
		// Local builder capturing s: a trigger drag at half scale with IronScript.
		GameObject Iron(string name, float x, float y)
		{
			GameObject i = Make.Drag(name, s, x, y);
			i.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			i.AddComponent<IronScript>();
			return i;
		}
		im.iron1 = Iron("iron1", 6.9f, -1.8f);
		im.iron2 = Iron("iron2", 6.85f, 1.7f);
		// Local builder capturing s: an inactive group with two tappable wrinkles at y 1.8 and
		// -1.6, each with a 2.4 by 2.6 collider.
		GameObject Wrinkles(string name)
		{
			GameObject w = Make.Obj(name, s, 0, 0, false);
			Size(Make.Tap("wrinkle1", w, 0, 1.8f), 2.4f, 2.6f);
			Size(Make.Tap("wrinkle2", w, 0, -1.6f), 2.4f, 2.6f);
			return w;
		}
		// Three wrinkle sets, one per field, all built alike.
		gm.BTIron = Wrinkles("BTIron");
		gm.BBIron = Wrinkles("BBIron");
		gm.BBIron1 = Wrinkles("BBIron1");
		gm.BarForironing = new GameObject[3];
		// Three bars at one spot, all inactive.
		for (int i = 0; i < 3; i++) gm.BarForironing[i] = Make.Obj("ironBar" + (i + 1), s, -6, 3.5f, false);
		im.nextBtn = Btn("IronNextBtn", s, 7.8f, -4.3f, false);
		Btn("FromIroningbackBtn", s, -8.2f, 4.3f);
		im.IronHand = Hand("IronHand", s);
		im.particleObj = Make.Obj("ironSteam", s, 0, 0, false);
		im.particle1 = im.particleObj.AddComponent<ParticleSystem>();
		im.particleob = Make.Obj("ironParticles", s);
		im.particleobPart = im.particleob.AddComponent<ParticleSystem>();
	}

	static void Decorating()
	{
		GameObject s = gm.DecorativeScene = Make.Obj("DecorativeScene", null, 0, 0, false);
		DecorativeItems di = s.AddComponent<DecorativeItems>();
		// k runs from 1 to 4 here to match the field names. Each field gets six sprites named like
		// DecorateBtn1_1.
		for (int k = 1; k <= 4; k++) Set(gm, "DecorateBtn" + k, Make.Sprites("DecorateBtn" + k + "_", 6));
		di.ExpandItems = new GameObject[4];
		for (int k = 0; k < 4; k++)
		{
			GameObject e = di.ExpandItems[k] = Make.Obj("ExpandItems" + (k + 1), s, 0, 0, false);
			// Each panel's six boxes sit in two columns (x 5 or 6.5) and three rows (y 3, 1.6 and
			// 0.2).
			for (int j = 0; j < 6; j++) Btn("decorBox" + (j + 1), e, 5 + 1.5f * (j % 2), 3 - 1.4f * (j / 2));
			// Category buttons box1 to box4 form a top row at x 0.5, 2, 3.5 and 5. The dress-up
			// screen also has box1 to box5, and the host's name lookup only considers active
			// objects.
			Btn("box" + (k + 1), s, 0.5f + 1.5f * k, 4.3f);
		}
		// Parentless sticker tagged sticker, whose drag script points at the sticker itself. di
		// keeps what Host.Prefab returns.
		GameObject sticker = Make.Drag("DecorateOb", null, 8.5f, 4.5f, true, "sticker");
		sticker.AddComponent<DecorateDragScript>().parentOb = sticker;
		di.DecorateOb = Host.Prefab(sticker);
		di.DecorateNext = Btn("DecorNextBtn", s, 7.8f, -4.3f, false);
		di.DecorateMainNext = Btn("DecorMainNextBtn", s, 6.3f, -4.3f, false);
		di.SaveBtn = Btn("save", s, 4.8f, -4.3f, false);
		di.Saveimg = Make.Obj("Saveimg", s, 3, 0, false);
		// Pressing saveBackBtn calls di.backfromsave through ClickEvent.
		Make.Button("saveBackBtn", di.Saveimg, 4.8f, -4.3f, di.backfromsave);
		di.shade1 = Make.Obj("shade1", s, 0, 0, false);
		di.blackImage = Make.Obj("blackImage", s, 0, 0, false);
		di.DecorateHand = Hand("DecorateHand", s);
		di.frame = Make.Obj("frame", s, -2.5f, -0.7f, false);
		// Replaces the frame's name-based sprite.
		di.frame.GetComponent<SpriteRenderer>().sprite = new Sprite("frame", 5, 6);
		di.stand = Make.Obj("stand", s, -2.5f, -3.5f);
		di.WasteBin = Make.Tap("WasteBin", s, 2, -3.8f, true, "wastebox");
		di.MainClip = new GameObject[4];
		// MainClip[k] is assigned inside the argument, before Objs runs, so each of the four clip
		// holders gets six inactive children, clip1 to clip6.
		for (int k = 0; k < 4; k++) Objs("clip", di.MainClip[k] = Make.Obj("MainClip" + (k + 1), s, -2.5f, 1.5f, false), 6);
		Btn("FromDecorativebackBtn", s, -8.2f, 4.3f);
	}
}
