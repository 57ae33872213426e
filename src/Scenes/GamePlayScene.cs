/*
 * Builds the level selection and game play screens in code and wires every field the game's
 * scripts read. Build creates two hidden root canvases, makes the shop items and the GameManager,
 * and lays out 36 level buttons. It then hands shared objects (the tray, the TutorialScript, the
 * manager and the customer) to helper methods, each of which fills one region of the screen. The
 * helpers depend on call order: Tickets reads manager.tickets set in Build, and Checkout reads
 * manager.customerOrder set in Customer and takes the customer Customer returns. Both canvases are
 * switched on only after all wiring is done.
 */
using System.Collections.Generic;
using PELDERIX.Cinema;
using SMTycon;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1: level selection and game play, with every object the scripts reference or look up.
/// The layout is the plainest one that lets every part of the game run; objects that move onto
/// each other or collide sit at distinct whole-number positions.
/// </summary>
public static class GamePlayScene {

	/// <summary>
	/// Currency denominations, largest first. Index i here drives drawer slot i, change piece i,
	/// sprite i and tutorial position i in Checkout, so reordering this array reorders all of them
	/// together.
	/// </summary>
	static readonly float[] noteValues = { 100, 50, 20, 10, 5, 2, 1, 0.5f, 0.25f, 0.1f, 0.05f, 0.01f };

	public static void Build () {
		// Created with false as its last argument and only set active at the end of Build, so
		// nothing under it is switched on until every reference below has been assigned.
		GameObject canvas = SceneKit.Node ("Canvas", null, 0, 0, false);
		GameObject levelSelection = SceneKit.Node ("LevelSelection", canvas);
		// GamePlay starts hidden and LevelSelection visible; the manager gets both so it can
		// switch between them.
		GameObject gamePlay = SceneKit.Node ("GamePlay", canvas, 0, 0, false);

		CinemaShopItems shopItems = SceneKit.Node ("CinemaShopItems", canvas).AddComponent<CinemaShopItems> ();
		SceneKit.Placeholders (shopItems);
		shopItems.cinemaImages = SceneKit.Arts ("cinema", 3);
		GameManager manager = SceneKit.Node ("GameManager", canvas).AddComponent<GameManager> ();
		SceneKit.Placeholders (manager);
		manager.LevelSelection = levelSelection;
		manager.GamePlay = gamePlay;
		manager.tickets = SceneKit.Arts ("ticket", 3);

		// Six columns of buttons 150 apart and six rows 100 apart. For example, level 1 sits at x
		// 100, y 650; level 7 wraps to x 100, y 550; level 36 ((36 - 1) % 6 = 5, (36 - 1) / 6 = 5)
		// sits at x 850, y 150.
		for (int level = 1; level <= 36; level++) {
			GameObject button = SceneKit.Button (levelSelection, "level" + level, 100 + 150 * ((level - 1) % 6), 650 - 100 * ((level - 1) / 6), null, null);
			SceneKit.Picture (button, "lock", 0, 0, false);
			LoadLevelScript load = button.AddComponent<LoadLevelScript> ();
			load.level = level;
			load.LockedButton = SceneKit.Art ("lockedButton");
			// The click argument is zero-based while load.level is one-based: the button for level
			// 1 passes 0.
			SceneKit.OnClick (button, load, "LoadLevel", level - 1);
		}

		GameObject counter = SceneKit.Node ("Counter", gamePlay);
		manager.backgroundMoveObject = SceneKit.Node ("background", gamePlay);
		manager.forward = SceneKit.Node ("forward", gamePlay, -640, 0).transform;
		manager.back = SceneKit.Node ("back", gamePlay).transform;

		GameObject templates = SceneKit.Node ("Templates", gamePlay);
		// A single tray object at counter position 600,200 is shared by the manager, the tutorial,
		// every machine, the soda bottles and the ticket booking.
		GameObject tray = SceneKit.Node ("tray", counter, 600, 200);
		manager.tray = tray;
		TutorialScript tutorial = SceneKit.Node ("Tutorial", canvas).AddComponent<TutorialScript> ();
		tutorial.tray = tray;
		tutorial.tutorialHand = SceneKit.Picture (gamePlay, "hand", 0, 0, true, false).gameObject;

		// Order matters: Customer returns the CinemaCustomer that Checkout needs and sets
		// manager.customerOrder, which Checkout reads.
		CinemaCustomer customer = Customer (gamePlay, counter, manager);
		Machines (counter, templates, tray, tutorial);
		Tickets (counter, templates, tray, tutorial, manager);
		Checkout (gamePlay, counter, templates, tutorial, manager, customer);
		TopBar (gamePlay, manager);
		Panels (canvas, gamePlay, manager);

		// A second root for the pause controls, kept apart from Canvas and also activated only at
		// the end.
		GameObject canvas2 = SceneKit.Node ("Canvas2", null, 0, 0, false);
		PauseScript pause = SceneKit.Node ("PausePanel", canvas2).AddComponent<PauseScript> ();
		// The panel is a hidden child at the 640,360 centre, while btnPause sits on Canvas2
		// outside it, so the button stays reachable when the panel is hidden. btnPause and
		// btnResume both call PauseAndPlayGame.
		pause.PausePanel = SceneKit.Node ("PausePanel", pause.gameObject, 640, 360, false);
		GameObject panel = SceneKit.Node ("Panel", pause.PausePanel);
		SceneKit.Button (canvas2, "btnPause", 1200, 680, pause, "PauseAndPlayGame");
		SceneKit.Button (panel, "btnResume", 0, 100, pause, "PauseAndPlayGame");
		SceneKit.Button (panel, "btnMainMenu", 0, 0, pause, "MainMenu");
		SceneKit.Button (panel, "btnRestart", 0, -100, pause, "Restart");
		// Both audio buttons call the same handler with a null argument, and each carries its own
		// offImg child.
		SceneKit.Picture (SceneKit.Button (panel, "MusicOff", -100, -200, pause, "BtnClickHandler", null), "offImg");
		SceneKit.Picture (SceneKit.Button (panel, "SoundsOff", 100, -200, pause, "BtnClickHandler", null), "offImg");

		canvas.SetActive (true);
		canvas2.SetActive (true);
	}

	static CinemaCustomer Customer (GameObject gamePlay, GameObject counter, GameManager manager) {
		CinemaCustomer customer = SceneKit.Node ("CinemaCustomer", gamePlay).AddComponent<CinemaCustomer> ();
		SceneKit.Placeholders (customer);
		// The customer and its start marker share the point -200,400, so the customer begins at
		// its start position.
		customer.customer = SceneKit.Node ("customer", counter, -200, 400);
		manager.customer = customer.customer;
		manager.customerPosition = SceneKit.Node ("customerStart", counter, -200, 400).transform;
		customer.customerCounterPoint = SceneKit.Node ("counterPoint", counter, 300, 400).transform;
		// The exit point at x 1500 lies further right than any other counter object.
		customer.customerOutPosition = SceneKit.Node ("customerOut", counter, 1500, 400);
		// The four expression arrays are parallel to customersList: index 1, for example, pairs
		// the girl1 picture with girl1Happy, girl1Sad and girl1Normal.
		string[] looks = { "boy1", "girl1", "boy2", "girl2" };
		customer.customersList = new GameObject[looks.Length];
		customer.HappyExpressions = new Sprite[looks.Length];
		customer.SadExpressions = new Sprite[looks.Length];
		customer.NormalExpressions = new Sprite[looks.Length];
		for (int i = 0; i < looks.Length; i++) {
			customer.customersList [i] = SceneKit.Picture (customer.customer, looks [i], 0, 0, true, false).gameObject;
			// Each look's face starts with its Normal sprite.
			SceneKit.Picture (customer.customersList [i], "face").sprite = SceneKit.Art (looks [i] + "Normal");
			customer.HappyExpressions [i] = SceneKit.Art (looks [i] + "Happy");
			customer.SadExpressions [i] = SceneKit.Art (looks [i] + "Sad");
			customer.NormalExpressions [i] = SceneKit.Art (looks [i] + "Normal");
		}
		customer.customerTimeBar = SceneKit.Node ("timeBar", counter, 300, 560).AddComponent<Slider> ();
		// The time bar starts full.
		customer.customerTimeBar.value = 1;
		SceneKit.Picture (customer.customerTimeBar.gameObject, "barBackground");
		SceneKit.Picture (customer.customerTimeBar.gameObject, "barFill");

		GameObject bubble = SceneKit.Node ("orderBubble", counter, 450, 520);
		manager.customerOrder = bubble;
		manager.customerOrderContainer = bubble.transform;
		// Four hidden order slots in the bubble, 60 apart: x 0, 60, 120 and 180.
		manager.orderImages = new Image[4];
		for (int i = 0; i < 4; i++) {
			manager.orderImages [i] = SceneKit.Picture (bubble, "order" + (i + 1), 60 * i, 0, false);
		}
		return customer;
	}

	/// <summary>A filled-item template at parent's local 0,0; the machines lay its copies on the tray at the same local 0,0.</summary>
	static GameObject Template (GameObject parent, string id, bool imageOn = false) {
		// The Canvas gives each template its own canvas. The DragScript Id is set from id here, so
		// renaming the object afterwards does not change the Id.
		GameObject go = SceneKit.Picture (parent, id, 0, 0, imageOn).gameObject;
		go.AddComponent<Canvas> ();
		go.AddComponent<DragScript> ().Id = id;
		return go;
	}

	/// <summary>
	/// Machines stand along the counter at y 100: slush x 100, ice cream 200, popcorn 300, fries
	/// 400, nachos 500, coffee 700, sodas 800 to 880. Each sits at a distinct x, with 600 left for
	/// the tray at y 200.
	/// </summary>
	static void Machines (GameObject counter, GameObject templates, GameObject tray, TutorialScript tutorial) {
		SlushMachineAction slush = SceneKit.Node ("SlushMachine", counter, 100, 100).AddComponent<SlushMachineAction> ();
		slush.tray = tray;
		// Only the slush templates pass true for imageOn; the other machines' templates use the
		// default false.
		slush.pinkGlass = Template (slush.gameObject, CinemaShopItems.PINK_SLUSH, true).GetComponent<Image> ();
		slush.orangeGlass = Template (slush.gameObject, CinemaShopItems.ORANGE_SLUSH, true).GetComponent<Image> ();
		slush.greenGlass = Template (slush.gameObject, CinemaShopItems.GREEN_SLUSH, true).GetComponent<Image> ();
		// Each machine's buttons stack downward at local y 0, -40 and -80.
		tutorial.slushPink = SceneKit.Button (slush.gameObject, "btnPinkSlush", 0, 0, slush, "FillPinkSlushGlass");
		tutorial.slushOrange = SceneKit.Button (slush.gameObject, "btnOrangeSlush", 0, -40, slush, "FillOrangeSlushGlass");
		tutorial.slushGreen = SceneKit.Button (slush.gameObject, "btnGreenSlush", 0, -80, slush, "FillGreenSlushGlass");
		tutorial.slushPinkGlass = slush.pinkGlass.gameObject;
		tutorial.slushOrangeGlass = slush.orangeGlass.gameObject;
		tutorial.slushGreenGlass = slush.greenGlass.gameObject;

		IceCreamScript iceCream = SceneKit.Node ("IceCreamMachine", counter, 200, 100).AddComponent<IceCreamScript> ();
		SceneKit.Placeholders (iceCream);
		iceCream.tray = tray;
		iceCream.greenFilledIceCream = Template (iceCream.gameObject, CinemaShopItems.GREEN_ICECREAM).GetComponent<Image> ();
		iceCream.brownFilledIceCream = Template (iceCream.gameObject, CinemaShopItems.BROWN_ICECREAM).GetComponent<Image> ();
		iceCream.orangeFilledIceCream = Template (iceCream.gameObject, CinemaShopItems.ORANGE_ICECREAM).GetComponent<Image> ();
		iceCream.greenIceCream = SceneKit.Button (iceCream.gameObject, "btnGreenIceCream", 0, 0, iceCream, "FillGreenIceCream").GetComponent<Image> ();
		iceCream.brownIceCream = SceneKit.Button (iceCream.gameObject, "btnBrownIceCream", 0, -40, iceCream, "FillBrownIceCream").GetComponent<Image> ();
		iceCream.orangeIceCream = SceneKit.Button (iceCream.gameObject, "btnOrangeIceCream", 0, -80, iceCream, "FillOrangeIceCream").GetComponent<Image> ();
		tutorial.greenIceCream = iceCream.greenIceCream.gameObject;
		tutorial.brownIceCream = iceCream.brownIceCream.gameObject;
		tutorial.orangeIceCream = iceCream.orangeIceCream.gameObject;
		tutorial.greenIceCreamCup = iceCream.greenFilledIceCream.gameObject;
		tutorial.brownIceCreamCup = iceCream.brownFilledIceCream.gameObject;
		tutorial.orangeIceCreamCup = iceCream.orangeFilledIceCream.gameObject;

		PopCornScript popcorn = SceneKit.Node ("PopCornMachine", counter, 300, 100).AddComponent<PopCornScript> ();
		popcorn.tray = tray;
		popcorn.SimplePopCornCup1 = Template (popcorn.gameObject, CinemaShopItems.SIMMPLE_POPCORN).GetComponent<Image> ();
		// Cup2 is the same Image as Cup1, so both fields point at one template; the fries below do
		// the same.
		popcorn.SimplePopCornCup2 = popcorn.SimplePopCornCup1;
		popcorn.mayonnaisePopCornCup1 = Template (popcorn.gameObject, CinemaShopItems.FLAOUR_POPCORN).GetComponent<Image> ();
		popcorn.mayonnaisePopCornCup2 = popcorn.mayonnaisePopCornCup1;
		// The two fill buttons are created inside flavourPanel rather than on the machine, while
		// btnPopCornMachine on the machine itself calls openFlovourBox.
		popcorn.flavourPanel = SceneKit.Node ("flavourPanel", popcorn.gameObject);
		tutorial.PopCornMachine = SceneKit.Button (popcorn.gameObject, "btnPopCornMachine", 0, 0, popcorn, "openFlovourBox");
		tutorial.popCornSimple = SceneKit.Button (popcorn.flavourPanel, "btnSimplePopCorn", 0, -40, popcorn, "FillSimplePopCorn");
		tutorial.popCornFlavour = SceneKit.Button (popcorn.flavourPanel, "btnFlavourPopCorn", 0, -80, popcorn, "FillMayonnaisePopCorn");
		// The tutorial markers sit 20 to the right of the simple and flavour buttons, at the same
		// heights.
		tutorial.popCornSimplePos = SceneKit.Node ("simplePopCornPos", popcorn.gameObject, 20, -40);
		tutorial.popCornFlavourPos = SceneKit.Node ("flavourPopCornPos", popcorn.gameObject, 20, -80);

		FriesScript fries = SceneKit.Node ("FriesMachine", counter, 400, 100).AddComponent<FriesScript> ();
		SceneKit.Placeholders (fries);
		fries.tray = tray;
		fries.SimpleFriesCup1 = Template (fries.gameObject, CinemaShopItems.SIMPLE_FRIES).GetComponent<Image> ();
		fries.SimpleFriesCup2 = fries.SimpleFriesCup1;
		fries.mayonnaiseFriesCup1 = Template (fries.gameObject, CinemaShopItems.MAYONNAISE_FRIES).GetComponent<Image> ();
		fries.mayonnaiseFriesCup2 = fries.mayonnaiseFriesCup1;
		SceneKit.Button (fries.gameObject, "btnSimpleFries", 0, 0, fries, "FillSimpleFries");
		SceneKit.Button (fries.gameObject, "btnMayonnaiseFries", 0, -40, fries, "FillMayonnaiseFries");

		NachosScript nachos = SceneKit.Node ("NachosMachine", counter, 500, 100).AddComponent<NachosScript> ();
		nachos.tray = tray;
		nachos.nachos = Template (nachos.gameObject, CinemaShopItems.NICHOS).GetComponent<Image> ();
		SceneKit.Button (nachos.gameObject, "btnNachos", 0, 0, nachos, "FillNachos");

		CoffeeScript coffee = SceneKit.Node ("CoffeeMachine", counter, 700, 100).AddComponent<CoffeeScript> ();
		coffee.tray = tray;
		coffee.filledCoffee = Template (coffee.gameObject, CinemaShopItems.COFFEE).GetComponent<Image> ();
		SceneKit.Button (coffee.gameObject, "btnCoffee", 0, 0, coffee, "FillCoffee");

		// The soda templates live under the shared Templates node, not under a machine, and all
		// three bottles reference the same three Images.
		Image red = Template (templates, CinemaShopItems.RED_SODA).GetComponent<Image> ();
		Image orange = Template (templates, CinemaShopItems.ORANGE_SODA).GetComponent<Image> ();
		Image green = Template (templates, CinemaShopItems.GREEN_SODA).GetComponent<Image> ();
		string[] bottles = { "red_soda", "orange_soda", "green_soda" };
		for (int i = 0; i < bottles.Length; i++) {
			// Bottles at counter x 800, 840 and 880; the loop index picks both the picture name
			// and the position.
			GameObject bottle = SceneKit.Picture (counter, bottles [i], 800 + 40 * i, 100).gameObject;
			bottle.AddComponent<CanvasGroup> ();
			SodaScript soda = bottle.AddComponent<SodaScript> ();
			soda.Id = bottles [i];
			soda.tray = tray;
			soda.sodaRed = red;
			soda.sodaYellow = orange;
			soda.sodaGreen = green;
			// Only the red bottle, index 0, is handed to the tutorial.
			if (i == 0) {
				tutorial.redSoda = bottle;
			}
		}
	}

	static void Tickets (GameObject counter, GameObject templates, GameObject tray, TutorialScript tutorial, GameManager manager) {
		CloseTicktsBookingPanel booking = SceneKit.Node ("TicketBooking", counter).AddComponent<CloseTicktsBookingPanel> ();
		booking.tray = tray;
		// The same array object the manager holds, not a separate set of ticket sprites.
		booking.tickets = manager.tickets;
		GameObject screen = SceneKit.Button (counter, "ticketScreen", 1000, 100, booking, "ShowTicktesPanel");
		booking.beat = screen.AddComponent<BeatScript> ();
		tutorial.ticketScreen = screen;
		// The tutorial's ticket marker sits 60 above the ticket screen at 1000,100.
		tutorial.ticketPosition = SceneKit.Node ("ticketPosition", counter, 1000, 160);
		// The template is created with id "tickets", so its DragScript Id stays "tickets" even
		// though the object is renamed "ticket" and hidden.
		GameObject ticket = Template (templates, "tickets", true);
		ticket.name = "ticket";
		ticket.SetActive (false);
		booking.ticket = ticket;

		GameObject panel = SceneKit.Node ("bookingPanel", booking.gameObject, 640, 360);
		// The booking panel is hidden by zero scale rather than by deactivation, so its components
		// stay active.
		panel.transform.localScale = Vector3.zero;
		booking.panel = panel;
		SceneKit.Button (panel, "btnClose", 300, 250, booking, "CloseTicktesPanel");
		booking.ticketsOrder = SceneKit.Label (panel, "ticketsOrder", "", -300, 150);
		booking.theaterImage = SceneKit.Picture (panel, "theaterImage", -300, 250);
		TicketScript tabs = panel.AddComponent<TicketScript> ();
		tabs.selected = SceneKit.Art ("tabSelected");
		tabs.tab = SceneKit.Art ("tab");
		GameObject[] sets = new GameObject[3];
		GameObject[] buttons = new GameObject[3];
		// Three theater tabs at x -100, 0 and 100, each with its own set of twelve seats. Only
		// seats1 starts active, because the active flag is t == 0.
		for (int t = 0; t < 3; t++) {
			buttons [t] = SceneKit.Button (panel, "theater" + (t + 1), -100 + 100 * t, 250, tabs, "Theater" + (t + 1));
			buttons [t].AddComponent<TheaterSelectionScript> ().theater = "" + (t + 1);
			sets [t] = SceneKit.Node ("seats" + (t + 1), panel, 0, 0, t == 0);
			for (int s = 1; s <= 12; s++) {
				// Seats form four columns 100 apart and three rows 80 apart; seat 5, for example,
				// lands at x -150, y 70. Seats 1 to 4 are "R", 5 to 8 "G" and 9 to 12 "Y".
				GameObject seat = SceneKit.Picture (sets [t], "seat" + s, -150 + 100 * ((s - 1) % 4), 150 - 80 * ((s - 1) / 4)).gameObject;
				TicketsBookButtonScript book = seat.AddComponent<TicketsBookButtonScript> ();
				book.SeatNo = s;
				book.color = s <= 4 ? "R" : s <= 8 ? "G" : "Y";
				book.bookedImage = SceneKit.Picture (seat, "booked", 0, 0, false);
				// Booked images are added theater by theater, so theater t seat s ends up at index
				// t * 12 + s - 1 in manager.seats (36 entries in all).
				manager.seats.Add (book.bookedImage);
			}
		}
		tabs.theater1 = buttons [0].GetComponent<Image> ();
		tabs.theater2 = buttons [1].GetComponent<Image> ();
		tabs.theater3 = buttons [2].GetComponent<Image> ();
		// Each tab gets three extra listeners: one that activates its own seat set and two that
		// deactivate the others. Clicking theater2, for example, shows only seats2.
		for (int t = 0; t < 3; t++) {
			for (int other = 0; other < 3; other++) {
				SceneKit.OnClick (buttons [t], sets [other], "SetActive", t == other);
			}
		}
		// Find depends on the "seat" + s names given above, and looks only in the first theater's
		// set.
		tutorial.seat1 = sets [0].transform.Find ("seat1").gameObject;
		tutorial.seat2 = sets [0].transform.Find ("seat2").gameObject;
		tutorial.theater2 = buttons [1];
	}

	static void Checkout (GameObject gamePlay, GameObject counter, GameObject templates, TutorialScript tutorial, GameManager manager, CinemaCustomer customer) {
		GameObject desk = SceneKit.Node ("Checkout", gamePlay);
		POSCalculator pos = desk.AddComponent<POSCalculator> ();
		OrderItemsShow show = desk.AddComponent<OrderItemsShow> ();
		CurrencyIndexDictionary currency = desk.AddComponent<CurrencyIndexDictionary> ();

		// The customer's tray at 900,300 and the ItemsTray node at 900,250 are separate objects.
		// ItemsTray points at itself as orderTray and at the customer's tray as trayPlace, and the
		// manager keeps the ItemsTray node as orders.
		GameObject customerTray = SceneKit.Node ("customerTray", counter, 900, 300);
		customer.tray = customerTray;
		show.orders = customerTray;
		ItemsTray items = SceneKit.Node ("orderTray", counter, 900, 250).AddComponent<ItemsTray> ();
		items.orderTray = items.gameObject;
		items.trayPlace = customerTray;
		manager.orders = items.gameObject;
		manager.TrayOrders = new Image[4];
		// Four hidden slots on the customer's tray, 30 apart, each with a 20 by 20 collider that
		// starts disabled.
		for (int i = 0; i < 4; i++) {
			manager.TrayOrders [i] = SceneKit.Picture (customerTray, "slot" + (i + 1), 30 * i, 0, false);
			BoxCollider2D slotCollider = manager.TrayOrders [i].gameObject.AddComponent<BoxCollider2D> ();
			slotCollider.size = new Vector2 (20, 20);
			slotCollider.enabled = false;
		}
		// The hidden scan light at 1000,500 sits below the scanner at 1000,700.
		show.pointLight = SceneKit.Node ("scanLight", counter, 1000, 500, false);
		// This reads the bubble that Customer stored in the manager, so Customer must run first.
		show.orderPanel = manager.customerOrder;
		show.ticket = SceneKit.Art ("ticket");

		GameObject calculator = SceneKit.Node ("calculator", desk, 1100, 300, false);
		manager.caluclator = calculator;
		pos.totalPrice = SceneKit.Label (calculator, "totalPrice", "0", 0, 150);
		pos.enteredPrice = SceneKit.Label (calculator, "enteredPrice", "0", 0, 120);
		// Fourteen keys in rows of four, 40 apart; btnPlus (i = 11), for example, lands at x 60, y
		// 0.
		string[] keys = { "btn0", "btn1", "btn2", "btn3", "btn4", "btn5", "btn6", "btn7", "btn8", "btn9", "btnDot", "btnPlus", "btnC", "btnT" };
		tutorial.calculatorButtons = new GameObject[keys.Length];
		for (int i = 0; i < keys.Length; i++) {
			GameObject key = SceneKit.Button (calculator, keys [i], -60 + 40 * (i % 4), 80 - 40 * (i / 4), null, null);
			// Indices 0 to 10 pass their own index, so digits send their value and btnDot sends
			// 10. btnPlus sends operator 1 and btnC sends operator 3. btnT gets no listener here,
			// but is still placed and stored in the tutorial's list.
			if (i <= 10) {
				SceneKit.OnClick (key, pos, "ButtonPressed", i);
			} else if (i == 11) {
				SceneKit.OnClick (key, pos, "OperatorPressed", 1);
			} else if (i == 12) {
				SceneKit.OnClick (key, pos, "OperatorPressed", 3);
			}
			tutorial.calculatorButtons [i] = key;
		}
		show.panelForItemsEntry = SceneKit.Node ("itemEntry", desk, 1100, 500, false);
		show.item = SceneKit.Picture (show.panelForItemsEntry, "item");
		show.price = SceneKit.Label (show.panelForItemsEntry, "price", "", 60, 0);

		// The scanner gets its own Canvas and a 20 by 20 collider, the same collider size as the
		// tray slots.
		GameObject scanner = SceneKit.Picture (counter, "scanner", 1000, 700).gameObject;
		scanner.AddComponent<Canvas> ();
		scanner.AddComponent<BoxCollider2D> ().size = new Vector2 (20, 20);
		scanner.AddComponent<ScannerScript> ();

		GameObject wallet = SceneKit.Picture (counter, "wallet", 300, 200).gameObject;
		// The wallet is hidden by zero scale. Its cash-in and cash-out points sit 20 and 60 above
		// its centre.
		wallet.transform.localScale = Vector3.zero;
		manager.wallet = wallet;
		tutorial.customerWallet = wallet.transform;
		customer.walletAmountText = SceneKit.Label (wallet, "walletAmount", "");
		customer.walletCashIn = SceneKit.Node ("cashIn", wallet, 0, 20);
		customer.walletCashOut = SceneKit.Node ("cashOut", wallet, 0, 60);
		customer.CustomerGivingAmountPanel = SceneKit.Node ("notePlace", counter, 450, 250).transform;
		tutorial.notePlace = customer.CustomerGivingAmountPanel.gameObject;
		// Note template kept under Templates; the customer stores it as the note to copy.
		GameObject note = SceneKit.Picture (templates, "note").gameObject;
		note.AddComponent<Canvas> ();
		note.AddComponent<CanvasGroup> ();
		note.AddComponent<ReceiveCurrencyDrag> ();
		customer.forCloneNote = note;

		GameObject drawer = SceneKit.Node ("drawer", counter, 0, 0);
		// The drawer also starts at zero scale and holds the denomination slots.
		drawer.transform.localScale = Vector3.zero;
		manager.drawer = drawer;
		GameObject places = SceneKit.Node ("currencyPlaces", drawer);
		manager.currencyPlaces = places;
		tutorial.currencyNotesPositions = new Transform[noteValues.Length];
		// One cash picture, one coin picture and one cash-out point are shared by every change
		// piece in the loop below.
		GameObject cash = SceneKit.Picture (counter, "cash", 350, 150, true, false).gameObject;
		GameObject coin = SceneKit.Picture (counter, "coin", 350, 120, true, false).gameObject;
		GameObject cashOut = SceneKit.Node ("cashOutPosition", counter, 350, 180);
		for (int i = 0; i < noteValues.Length; i++) {
			// InvariantCulture keeps a dot as the decimal separator, so 0.25f becomes "0.25",
			// giving art "0.25" and the slot name "slot0.25" whatever the device locale.
			string value = noteValues [i].ToString (System.Globalization.CultureInfo.InvariantCulture);
			// Reading currencySprites[i] right after this Add relies on the list starting empty,
			// so that sprite i matches noteValues[i].
			currency.currencySprites.Add (SceneKit.Art (value));
			// Slots run 60 apart from x 100, so the twelfth (0.01) lands at x 760. The change
			// pieces use the same x, 60 lower.
			ReceiveCurrenyScript slot = SceneKit.Node ("slot" + value, places, 100 + 60 * i, 100).AddComponent<ReceiveCurrenyScript> ();
			slot.value = noteValues [i];
			slot.currencyPlaces = places;
			tutorial.currencyNotesPositions [i] = slot.transform;
			Image change = SceneKit.Picture (drawer, "change" + value, 100 + 60 * i, 40);
			change.sprite = currency.currencySprites [i];
			ReturnCurrencyDrag giving = change.gameObject.AddComponent<ReturnCurrencyDrag> ();
			giving.value = noteValues [i];
			giving.cash = cash;
			giving.coin = coin;
			giving.CashOutPosition = cashOut;
		}
		// The balance label is created hidden on the checkout desk.
		manager.balance = SceneKit.Label (desk, "balance", "", 800, 40, false);

		GameObject receipt = SceneKit.Picture (counter, "receipt", 500, 150, true, false).gameObject;
		// The receipt and its in-wallet copy both start hidden, and the copy is created on the
		// counter, not under the receipt.
		receipt.AddComponent<ReciptDrag> ().ReciptIn = SceneKit.Picture (counter, "receiptIn", 300, 230, true, false).gameObject;
		manager.recipt = receipt;
		tutorial.reciptPlace = receipt.transform;

		CreditCardMachine card = SceneKit.Node ("CreditCardMachine", counter).AddComponent<CreditCardMachine> ();
		// The full-size card machine starts at zero scale, like the wallet and drawer.
		card.fullSizeMachine = SceneKit.Picture (card.gameObject, "cardMachine", 1100, 400).gameObject;
		card.fullSizeMachine.transform.localScale = Vector3.zero;
		card.screenText = SceneKit.Label (card.fullSizeMachine, "screen", "", 0, 100);
		// Thirteen keys, 0 to 12: indices below 10 are named key0 to key9, and 10, 11 and 12 take
		// keyClear, keyEnter and keyDot. Every key passes its index to digitEntered; keyDot at i =
		// 12, for example, sits at x -60, y -60.
		for (int i = 0; i <= 12; i++) {
			string[] names = { "keyClear", "keyEnter", "keyDot" };
			SceneKit.Button (card.fullSizeMachine, i < 10 ? "key" + i : names [i - 10], -60 + 40 * (i % 4), 60 - 40 * (i / 4), card, "digitEntered", i);
		}
		SceneKit.Button (card.fullSizeMachine, "btnClose", 100, 100, card, "HideBigMachine");
		card.creditCard = SceneKit.Button (card.gameObject, "card", 1000, 300, card, "CardSwipped");
		// The swipe card exists from the start but stays inactive.
		card.creditCard.SetActive (false);
		card.fullCreditCard = SceneKit.Picture (card.gameObject, "fullCard", 1000, 250, true, false).gameObject;
		CreditCardDragScript cardDrag = card.fullCreditCard.AddComponent<CreditCardDragScript> ();
		cardDrag.CreditCardWalletIn = SceneKit.Node ("cardWalletIn", counter, 300, 210);
		cardDrag.CreditCardAnimation = SceneKit.Picture (counter, "cardAnimation", 300, 260, true, false).gameObject;
		cardDrag.CreditCardRecipt = SceneKit.Picture (counter, "cardReceipt", 500, 160, true, false).gameObject;
		// The card payment receipt mirrors the cash receipt, with its own in-wallet copy 10 units
		// higher than the cash one.
		cardDrag.CreditCardRecipt.AddComponent<PaymentReciptScript> ().ReciptIn = SceneKit.Picture (counter, "cardReceiptIn", 300, 240, true, false).gameObject;
		GameObject phone = SceneKit.Button (counter, "btnPhone", 1200, 300, null, null);
		// The phone button's listener targets a MobileNFCScript added to the button itself, with
		// no argument.
		SceneKit.OnClick (phone, phone.AddComponent<MobileNFCScript> (), "MobileNFCPress");
	}

	static void TopBar (GameObject gamePlay, GameManager manager) {
		// Top bar at y 680; its labels run left to right at local x 100 to 650.
		GameObject bar = SceneKit.Node ("TopBar", gamePlay, 0, 680);
		manager.userCoins = SceneKit.Label (bar, "coins", "0", 100, 0);
		manager.robotText = SceneKit.Label (bar, "robots", "0", 250, 0);
		manager.candyText = SceneKit.Label (bar, "candies", "0", 350, 0);
		manager.trayText = SceneKit.Label (bar, "trays", "0", 450, 0);
		manager.ServedCustomerText = SceneKit.Label (bar, "servedCustomers", "0", 600, 0);
		manager.TotalCustomersText = SceneKit.Label (bar, "totalCustomers", "0", 650, 0);
		manager.particles = SceneKit.Picture (gamePlay, "coinParticles", 300, 400).gameObject;
		manager.customerPos = SceneKit.Node ("customerPos", gamePlay, 300, 420);
		// The coins target point uses the same numbers as the coins label inside the bar: bar
		// 0,680 plus label 100,0.
		manager.CoinsPos = SceneKit.Node ("coinsPos", gamePlay, 100, 680);

		RobotScript robot = SceneKit.Node ("Robot", gamePlay).AddComponent<RobotScript> ();
		SceneKit.Button (bar, "btnRobot", 800, 0, robot, "RobotPowerUp");
		robot.robotPanel = SceneKit.Node ("robotPanel", robot.gameObject, 0, 0, false);
		// The robot starts at x -100, stops at 250 and ends at 1400, all at y 400.
		robot.robot = SceneKit.Picture (robot.robotPanel, "robot", -100, 400).gameObject;
		robot.robotPosition = SceneKit.Node ("robotPosition", robot.gameObject, 250, 400);
		robot.robotEndPosition = SceneKit.Node ("robotEndPosition", robot.gameObject, 1400, 400);

		CoolCandyScript candy = SceneKit.Node ("CoolCandy", gamePlay).AddComponent<CoolCandyScript> ();
		SceneKit.Button (bar, "btnCandy", 900, 0, candy, "CandyPowerUp");
		candy.coolcandyanim = SceneKit.Picture (candy.gameObject, "coolCandyAnimation", 300, 450, true, false).gameObject;

		TargetScreen target = SceneKit.Node ("TargetScreen", gamePlay).AddComponent<TargetScreen> ();
		target.target = SceneKit.Node ("target", target.gameObject, 640, 360);
		target.level = SceneKit.Label (target.target, "level", "", 0, 200);
		target.customers = SceneKit.Label (target.target, "customers", "", 0, 150);
		target.reqTraysText = SceneKit.Label (target.target, "reqTrays", "", 0, 100);
		target.TraysText = SceneKit.Label (target.target, "trays", "", 0, 50);
		target.particles = SceneKit.Picture (target.gameObject, "particles", 0, 0, true, false).gameObject;
		// Three start points on the target card at x -200, 0 and 200. Their end points are the
		// matching top-bar labels set just above in this method, so those labels must be created
		// first.
		target.TrayIntialPos = SceneKit.Node ("trayStart", target.target, -200, 0).transform;
		target.RobotIntialPos = SceneKit.Node ("robotStart", target.target, 0, 0).transform;
		target.CandyIntialPos = SceneKit.Node ("candyStart", target.target, 200, 0).transform;
		target.TrayEndPos = manager.trayText.transform;
		target.RobotEndPos = manager.robotText.transform;
		target.CandyEndPos = manager.candyText.transform;
		target.trayTopBar = manager.trayText.gameObject;
		target.robotTopBar = manager.robotText.gameObject;
		target.candyTopBar = manager.candyText.gameObject;
		// Each button's name is "btn" plus the method it calls, so "btnBuyTray" calls BuyTray. The
		// buttons sit at x -250 to 250, 100 apart.
		string[] buttons = { "BuyTray", "BuyRobot", "BuyCoolCandy", "Home", "Shop", "Play" };
		for (int i = 0; i < buttons.Length; i++) {
			SceneKit.Button (target.target, "btn" + buttons [i], -250 + 100 * i, -100, target, buttons [i]);
		}
	}

	static void Panels (GameObject canvas, GameObject gamePlay, GameManager manager) {
		manager.LevelFailPanel = SceneKit.Node ("LevelFailPanel", gamePlay, 0, 0, false);
		LevelFailScript fail = manager.LevelFailPanel.AddComponent<LevelFailScript> ();
		manager.LevelFailPopup = SceneKit.Node ("LevelFailPopup", manager.LevelFailPanel, 640, 360);
		// Both result popups start at zero scale inside hidden full-screen panels at the 640,360
		// centre.
		manager.LevelFailPopup.transform.localScale = Vector3.zero;
		SceneKit.Button (manager.LevelFailPopup, "btnRestart", -100, 0, fail, "Restart");
		SceneKit.Button (manager.LevelFailPopup, "btnMainMenu", 100, 0, fail, "MainMenu");

		manager.LevelCompletePanel = SceneKit.Node ("LevelCompletePanel", gamePlay, 0, 0, false);
		LevelCompleteScript complete = manager.LevelCompletePanel.AddComponent<LevelCompleteScript> ();
		manager.LevelCompletePopup = SceneKit.Node ("LevelCompletePopup", manager.LevelCompletePanel, 640, 360);
		manager.LevelCompletePopup.transform.localScale = Vector3.zero;
		// Three stars 100 apart along y 150.
		manager.stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			manager.stars [i] = SceneKit.Picture (manager.LevelCompletePopup, "star" + (i + 1), -100 + 100 * i, 150).gameObject;
		}
		manager.coinsEarnedtext = SceneKit.Label (manager.LevelCompletePopup, "coinsEarned", "", 0, 50);
		SceneKit.Button (manager.LevelCompletePopup, "btnNext", 100, -100, complete, "StartNextLevel");
		SceneKit.Button (manager.LevelCompletePopup, "btnHome", -100, -100, complete, "Home");
		SceneKit.Button (manager.LevelCompletePopup, "btnRestart", 0, -100, complete, "RestartThisLevel");

		// Parented to the root canvas rather than to GamePlay, so its visibility does not depend
		// on GamePlay, which starts inactive.
		manager.notificationNotEnouthBalancePanel = SceneKit.Node ("NotEnoughCoins", canvas, 0, 0, false);
		NotificationScript notification = manager.notificationNotEnouthBalancePanel.AddComponent<NotificationScript> ();
		notification.notificationBG = manager.notificationNotEnouthBalancePanel;
		manager.notificationNotEnouthBalance = SceneKit.Node ("notificationPanel", notification.notificationBG, 640, 360);
		manager.notificationNotEnouthBalance.transform.localScale = Vector3.zero;
		notification.notificationPanel = manager.notificationNotEnouthBalance;
		SceneKit.Button (notification.notificationPanel, "btnShop", -100, 0, notification, "ShowShop");
		SceneKit.Button (notification.notificationPanel, "btnWatchVideo", 0, 0, notification, "WatchVide");
		SceneKit.Button (notification.notificationPanel, "btnClose", 100, 0, notification, "CloseNotification");

		StoreScript store = SceneKit.Store (canvas, "Shop");
		manager.shop = store.gameObject;
		// Eleven add-ons and three machines get lock marks. PINK_SLUSH, RED_SODA, GREEN_ICECREAM
		// and SIMMPLE_POPCORN are absent, so their tiles are never locked.
		string[] addOns = { CinemaShopItems.ORANGE_SLUSH, CinemaShopItems.GREEN_SLUSH, CinemaShopItems.ORANGE_SODA, CinemaShopItems.GREEN_SODA,
			CinemaShopItems.NICHOS, CinemaShopItems.BROWN_ICECREAM, CinemaShopItems.ORANGE_ICECREAM, CinemaShopItems.SIMPLE_FRIES,
			CinemaShopItems.MAYONNAISE_FRIES, CinemaShopItems.FLAOUR_POPCORN, CinemaShopItems.COFFEE };
		string[] machines = { CinemaShopItems.SCANNER_MACHINE, CinemaShopItems.CREDIT_CARD_MACHINE, CinemaShopItems.NFC_MACHINE };
		List<GameObject> locks = new List<GameObject> ();
		for (int i = 0; i < addOns.Length + machines.Length; i++) {
			bool addOn = i < addOns.Length;
			// Add-on tiles 0 to 10 go into gridAdons at x -500 to 500. Machine tiles 11 to 13 wrap
			// through i % 11 to x -500, -400 and -300 in gridMachines.
			GameObject tile = SceneKit.Picture (addOn ? store.gridAdons : store.gridMachines, "tile" + (i + 1), -500 + 100 * (i % 11), 0).gameObject;
			// Each lock picture is named after a shop key, and LockStatus uses that name as the
			// PlayerPrefs key it checks.
			locks.Add (SceneKit.Picture (tile, addOn ? addOns [i] : machines [i - addOns.Length]).gameObject);
		}
		// LockStatus sits under Canvas, so its Start, and with it the first UpdateUI, runs only
		// once Canvas is activated at the end of Build.
		LockStatus lockStatus = SceneKit.Node ("LockStatus", canvas).AddComponent<LockStatus> ();
		lockStatus.locks = locks.ToArray ();
	}
}
