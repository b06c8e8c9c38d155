/*
 * Drives the game through scripted input and checks what it shows and what it saves, one test per
 * job. `Start` seeds saved values and `Do` runs comma-separated commands such as taps, turns,
 * `item n` and `return`. `Do` returns a screen description, and `Line` and `Items` read fields
 * from it while `PlayerPrefs` exposes the save. Tests often chain several commands in one `Do`
 * string, so each later tap depends on the view the earlier ones left open.
 */
using UnityEngine;
using Xunit;

// One test for each job of the game, in the order of DESIGN.md.
public class JobTests : Play
{
	[Fact]
	public void NewGameFadesInOnWall1NAndCreatesASave()
	{
		// Builds the game without `Start`, so no saved values exist and the opening state comes
		// from a new game.
		Host.Build();
		PlayerLoop.Run(0.2f);
		SpriteRenderer mask = Host.game.fadingMask.GetComponent<SpriteRenderer>();
		Assert.Equal("Room/1N", Line(Host.Describe(), "layers"));
		// After 0.2 s the mask alpha is still exactly 1, so the fade has not begun darkening the
		// screen away yet.
		Assert.Equal(1f, mask.material.color.a);
		PlayerLoop.Run(1f);
		// A further second of play must carry the alpha past zero, not just to it, so the check is
		// `< 0f` rather than equality.
		Assert.True(mask.material.color.a < 0f);
		// Chapter 1 and wall 1N being written shows the save is created at once, not only on a
		// later event.
		Assert.Equal(1, PlayerPrefs.GetInt("CHAPTERNUM"));
		Assert.Equal("1N", PlayerPrefs.GetString("DIRECTION"));
	}

	[Fact]
	public void SaveAndResumeKeepItemsPuzzlesDoorWallAndLanguage()
	{
		Start("DOORPOWERGADGET=True");
		// With the door power already on, tapping 120 600 on 1N opens the door. Then the box is
		// picked up and solved with the same 1, 2, 0, 3 dial taps as the dark-box test.
		Do("tap 120 600,left,tap 410 500,tap 300 600,tap 135 710,tap 245 710,tap 245 710," + Repeat("tap 465 710", 3) + ",return,return");
		// Switches the language through the information window (370 755, then 300 685) before
		// restarting, so the resume can be checked for it.
		Do("info,tap 370 755,tap 300 685,tap 500 880");
		string screen = Restart();
		Assert.Equal("Room/1W_OPEN Room/1W_OPEN_BIRD", Line(screen, "layers"));
		Assert.Equal("DARKBOX", Items(screen));
		// After resuming, the box shows as already open with the driver still inside, so both its
		// solved state and the untaken item were kept.
		Assert.Equal("Item/DARKBOX Item/DARKBOX_OPEN_DRIVER", Line(Do("item 1,item 1,tap 300 700"), "layers"));
		Assert.Equal("ETC/HOW1_J", Line(Do("return,info,tap 230 605"), "window"));
	}

	[Fact]
	public void LookAroundTurnsWithinTheRoom()
	{
		Start();
		Assert.Equal("Room/1E", Line(Do("right"), "layers"));
		Assert.Equal("Room/1S", Line(Do("right"), "layers"));
		Assert.Equal("Room/1W_BOX", Line(Do("right"), "layers"));
		Assert.Equal("Room/1N", Line(Do("right"), "layers"));
		// Turning left from 1N gives 1W, the reverse of the last right turn, so the four walls
		// form a cycle in both directions.
		Assert.Equal("Room/1W_BOX", Line(Do("left"), "layers"));
	}

	[Fact]
	public void CloseUpsOpenOnATapAndReturnLeavesThemAndTheItemView()
	{
		Start("DIRECTION=1W");
		string screen = Do("tap 410 500");
		Assert.Equal("CloseUp/FLOOR_DARKBOX", Line(screen, "layers"));
		// A close-up replaces the turn arrows with `return`, and leaving it restores them.
		Assert.Equal("return info", Line(screen, "buttons"));
		screen = Do("return");
		Assert.Equal("Room/1W_BOX", Line(screen, "layers"));
		Assert.Equal("right left info", Line(screen, "buttons"));
		// Picking the box up opens its item view directly, without pressing it in the bar.
		Assert.StartsWith("Item/DARKBOX ", Line(Do("tap 410 500,tap 300 600"), "layers"));
		// After the box is taken, the close-up redraws without it, and the wall view below loses
		// its `_BOX` layer.
		Assert.Equal("CloseUp/FLOOR", Line(Do("return"), "layers"));
		Assert.Equal("Room/1W", Line(Do("return"), "layers"));
	}

	[Fact]
	public void ItemsGoToTheBarAreSelectedAndViewedOnASecondPress()
	{
		Start("DIRECTION=1W");
		string screen = Do("tap 410 500,tap 300 600,return,return");
		Assert.Equal("DARKBOX", Items(screen));
		Assert.Equal("Room/1W", Line(screen, "layers"));
		// The first press only selects the item, shown by the brackets. The second press in the
		// next line opens its view.
		Assert.Equal("[DARKBOX]", Items(Do("item 1")));
		Assert.Equal("Item/DARKBOX Item/DARKBOX1_1 Item/DARKBOX2_1 Item/DARKBOX3_1 Item/DARKBOX4_1", Line(Do("item 1"), "layers"));
	}

	[Fact]
	public void DarkBoxOpensAt2314AndGivesTheDriver()
	{
		Start("DARKBOX=1");
		// Taps the four dials 1, 2, 0 and 3 times. That gives 2314 only if each dial starts at 1
		// and each tap adds one.
		Do("item 1,item 1,tap 135 710," + Repeat("tap 245 710", 2) + "," + Repeat("tap 465 710", 3));
		Assert.Equal("Item/DARKBOX Item/DARKBOX_OPEN_DRIVER", Line(Host.Describe(), "layers"));
		string screen = Do("tap 300 700");
		Assert.Equal("Item/DRIVER", Line(screen, "layers"));
		Assert.Equal("DRIVER", Items(screen));
	}

	[Fact]
	public void CameraFromTheFrameTakesAPhotoThatTheItemViewShows()
	{
		Start("DIRECTION=1E");
		Assert.Equal("CloseUp/FRAME_E_CAMERA", Line(Do("tap 120 600"), "layers"));
		Assert.Equal("CAMERA", Items(Do("tap 300 700,return,return")));
		// From 1E, two left turns reach 1W, and the camera is used there.
		Do("left,left,item 1,tap 300 700");
		// The photo view draws the wall layer `Room/1W_BOX` under the frame, so the picture shows
		// the wall where it was taken.
		Assert.Equal("Room/1W_BOX Item/PHOTOFRAME", Line(Do("item 1,item 1,tap 300 700"), "layers"));
	}

	[Fact]
	public void DarkCirclesOpenWithTheDriversAndTheNorthCentreTurnsThePowerOn()
	{
		// Turns every screw and lid off and sets driver counts, so only the west circle's screws
		// decide what opens.
		Start("DIRECTION=1W DRIVER=1 DRIVER_MINUS=1 SCREW=1 SCREW_MINUS=1 AMTPLUS=3 AMTMINUS=3 SCREWNR=False SCREWNL=False SCREWEL=False SCREWER=False SCREWSR=False SCREWSL=False LIDN=False LIDE=False LIDS=False");
		Assert.Equal("CloseUp/DARKCIRCLE_W_AXESTICK CloseUp/DARKCIRCLE_LID CloseUp/PLUS_R CloseUp/MINUS_L", Line(Do("tap 300 600"), "layers"));
		string screen = Do("item 2,tap 540 700,item 1,tap 60 700");
		Assert.Equal("CloseUp/DARKCIRCLE_W_AXESTICK", Line(screen, "layers"));
		// Each driver is applied to its own screw, and that screw appears in the bar.
		Assert.Equal("SCREW_MINUS SCREW", Items(screen));
		Assert.Equal("Item/AXESTICK", Line(Do("tap 300 700"), "layers"));
		Assert.Equal("Item/SCREW Item/SCREW4", Line(Do("return,item 3,item 3"), "layers"));
		Assert.Equal("CloseUp/DARKCIRCLE_N", Line(Do("return,return,right,tap 300 600"), "layers"));
		// Pressing the north centre switches the room to its button wall and stores the power flag
		// checked below.
		Assert.Equal("Room/1N_BTN", Line(Do("tap 300 700"), "layers"));
		Assert.Equal("True", PlayerPrefs.GetString("DOORPOWERGADGET"));
	}

	[Fact]
	public void DoorOpensFromTheButtonsAndLeadsBetweenTheRooms()
	{
		Start("DOORPOWERGADGET=True SQUAREGADGET=True DOORPOWER2GADGET=True");
		Assert.Equal("Room/1N_OPEN9", Line(Do("tap 120 600"), "layers"));
		Assert.Equal("Room/2N_BIRD", Line(Do("tap 300 600"), "layers"));
		Assert.Equal("Room/2S_BTN", Line(Do("left,left"), "layers"));
		Assert.Equal("Room/2S_OPEN9", Line(Do("tap 480 600"), "layers"));
		Assert.Equal(2, PlayerPrefs.GetInt("DOOROPEN"));
		Assert.Equal("Room/1S_FULLOPEN", Line(Do("tap 300 600"), "layers"));
		Assert.Equal("Room/1N_BTN", Line(Do("left,left,tap 120 600"), "layers"));
		Assert.Equal(0, PlayerPrefs.GetInt("DOOROPEN"));
	}

	[Fact]
	public void DrawerLockOpensAt4543AndTheDrawersHoldTheHandAndABird()
	{
		Start("DIRECTION=2E DOOROPEN=1");
		Assert.Equal("CloseUp/LOCK CloseUp/NUM1_0 CloseUp/NUM2_0 CloseUp/NUM3_0 CloseUp/NUM4_0", Line(Do("tap 360 560"), "layers"));
		// The four digits start at 0 in the layers above, so 4, 5, 4 and 3 taps make 4543.
		Do(Repeat("tap 212 725", 4) + "," + Repeat("tap 317 725", 5) + "," + Repeat("tap 422 725", 4) + "," + Repeat("tap 527 725", 3));
		Assert.Equal("CloseUp/DRAWER3OPEN_HAND", Line(Do("tap 80 725"), "layers"));
		Assert.Equal("MAGICHAND", Items(Do("tap 300 700,return,return")));
		Assert.Equal("CloseUp/DRAWER2_BIRD", Line(Do("tap 480 680"), "layers"));
		Assert.Equal("BIRD_G MAGICHAND", Items(Do("tap 300 700")));
	}

	[Fact]
	public void BirdsFromDoorAndHandOpenTheShelfInOrderYCMG()
	{
		Start("DIRECTION=1E DOOROPEN=1 MAGICHAND=1 BIRD_G=1 BIRD_M=1");
		Assert.Equal("CloseUp/DOOR_E_BOTTOM_BIRD", Line(Do("tap 300 550"), "layers"));
		Do("tap 300 700,return,return,left,tap 300 600,item 4,tap 300 850");
		string screen = Do("return,left,tap 300 700");
		Assert.Equal("BIRD_C BIRD_G BIRD_M BIRD_Y", Items(screen));
		Assert.Equal("CloseUp/SHELF", Line(screen, "layers"));
		// Places the birds yellow, cyan, magenta and green from bottom to top, at y 900, 775, 645
		// and 515. The bar slots are re-chosen because each placed bird leaves it.
		Do("item 4,tap 300 900,item 1,tap 300 775,item 2,tap 300 645,item 1,tap 300 515");
		Assert.Equal("CloseUp/SHELF_COLOR_OPEN_DRIVER", Line(Host.Describe(), "layers"));
		Assert.Equal("DRIVER_MINUS", Items(Do("tap 475 700")));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CircuitAndSquareInEitherOrderTurnTheSecondPowerOn(bool squareFirst)
	{
		Start("DIRECTION=2S DOOROPEN=1 LIDN=False LIDE=False LIDS=False LIDW=False SQUARE=1 SCREW=1 SCREW_MINUS=1 AMTPLUS=2 AMTMINUS=3");
		// Places three parts in the bottom row and three in the top row of the circuit close-up,
		// always tapping with bar slot 1 or 2.
		const string circuit = "tap 120 600,item 1,tap 200 820,tap 200 820,item 1,tap 400 820,tap 400 820,item 2,tap 200 620,item 1,tap 300 620,item 1,tap 400 620";
		if (squareFirst)
		{
			// With the square placed first, the wall shows `2S_BTNR`, an intermediate state until
			// the circuit is done.
			Assert.Equal("Room/2S_BTNR", Line(Do("item 3,tap 480 600"), "layers"));
			Assert.Equal("Room/2S_BTN", Line(Do(circuit), "layers"));
		}
		else
		{
			string screen = Do(circuit);
			Assert.Equal("CloseUp/CIRCUIT CloseUp/CIRCUIT_MINUST1 CloseUp/CIRCUIT_MINUST2 CloseUp/CIRCUIT_PLUS3 CloseUp/CIRCUIT_MINUSY4 CloseUp/CIRCUIT_PLUS5", Line(screen, "layers"));
			Assert.Equal("Room/2S_BTN", Line(Do("return,item 1,tap 480 600"), "layers"));
		}
		// Either order must end with the same power flag, which is why the test runs with both
		// values.
		Assert.Equal("True", PlayerPrefs.GetString("DOORPOWER2GADGET"));
	}

	[Fact]
	public void AxeAndHammerAreCombinedFromTheirHalves()
	{
		Start("AXEHEAD=1 AXESTICK=1 CAMERA=1 HEAD=1 STICK=1");
		// Selecting one half and then pressing the other in its view combines them, and only that
		// pair leaves the bar.
		string screen = Do("item 1,item 1,item 2,tap 300 700");
		Assert.Equal("Item/AXE", Line(screen, "layers"));
		Assert.Equal("AXE CAMERA HEAD STICK", Items(screen));
		screen = Do("return,item 3,item 3,item 4,tap 300 700");
		Assert.Equal("Item/HAMMER", Line(screen, "layers"));
		Assert.Equal("AXE HAMMER", Items(screen));
	}

	[Fact]
	public void TreeGivesTheStickAndItsRingsTheKeyToThePadlock()
	{
		Start("DIRECTION=2E DOOROPEN=2 AXE=1 DOORPOWER2GADGET=True");
		Assert.Equal("Room/2E_TREECUT", Line(Do("item 1,tap 130 800"), "layers"));
		Assert.Equal("STICK", Items(Do("tap 300 475,return")));
		// Turns the ring controls by fixed tap counts (4 at y 717, 7 at y 470) until the rings
		// open and show the key.
		Do("tap 180 570," + Repeat("tap 300 717", 4) + ",tap 300 560," + Repeat("tap 300 470", 7));
		Assert.Equal("CloseUp/TREERINGS_OPEN_KEY", Line(Host.Describe(), "layers"));
		Do("tap 300 700,return,return,right,tap 300 600,right");
		Assert.Equal("CloseUp/HEADLOCK_LOCK", Line(Do("tap 300 600"), "layers"));
		Assert.Equal("CloseUp/HEADLOCK_HEAD", Line(Do("item 1,tap 475 700"), "layers"));
		Assert.Equal("HEAD STICK", Items(Do("tap 300 700")));
	}

	[Fact]
	public void FourHammerHitsBreakTheWallAndEndTheChapter()
	{
		Start("DIRECTION=1S DOOROPEN=2 HAMMER=1");
		// Three hits leave the wall unchanged, and only the fourth, followed by waiting out the
		// animation, breaks it.
		Assert.Equal("Room/1S_FULLOPEN", Line(Do("item 1," + Repeat("tap 300 600", 3)), "layers"));
		string screen = Do("tap 300 600,wait 10");
		Assert.Equal("Anime/WALLANIME15", Line(screen, "layers"));
		Assert.StartsWith("ETC/ENDSCENE", Line(screen, "end"));
		// The end screen must have settled at its final position and full text alpha after the 10
		// s wait.
		Assert.Contains("at y -20, thank-you alpha 1.0", screen);
		Assert.Equal("info", Line(screen, "buttons"));
		// Resumed, the wall stays broken.
		Assert.Equal("Room/WALLANIME14", Line(Restart(), "layers"));
		Assert.Equal(2, PlayerPrefs.GetInt("CHAPTERNUM"));
	}

	[Fact]
	public void InformationWindowShowsHowToPlayLanguageTitleMoreAppsAndAnAdOnClosing()
	{
		Start();
		string screen = Do("info");
		Assert.Equal("ETC/INFOLIST", Line(screen, "window"));
		// While the list window is open, no navigation buttons are offered.
		Assert.Equal("", Line(screen, "buttons"));
		Assert.Equal("ETC/HOW1", Line(Do("tap 230 605"), "window"));
		// Four taps page from HOW1 to HOW5, and one more returns to the list.
		Assert.Equal("ETC/HOW5", Line(Do(Repeat("tap 300 600", 4)), "window"));
		Assert.Equal("ETC/INFOLIST", Line(Do("tap 300 600"), "window"));
		Assert.Equal("ETC/SELECTLANGUAGE", Line(Do("tap 370 755"), "window"));
		Assert.Equal("ETC/INFOLIST", Line(Do("tap 300 685"), "window"));
		Assert.Equal("ETC/HOW1_J", Line(Do("tap 230 605"), "window"));
		// After the Japanese pages, it presses two more list entries, which should load the title
		// scene and open the store link.
		Do(Repeat("tap 300 600", 5) + ",tap 230 755,tap 370 605");
		Assert.Contains("load scene Title", log.ToString());
		Assert.Contains("open URL https://play.google.com/store/apps/dev", log.ToString());
		// Nothing up to here may show the interstitial, because it belongs only to closing the
		// window.
		Assert.DoesNotContain("interstitial", log.ToString());
		screen = Do("tap 500 880");
		Assert.Null(Line(screen, "window"));
		Assert.Equal("right left info", Line(screen, "buttons"));
		Assert.Contains("interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown", log.ToString());
	}

	[Fact]
	public void HintAfterTheVideoAdShowsTheStageHintAndItsAnswerAndNoGoesBack()
	{
		Start("JAPANMODE=True");
		Assert.Equal("CloseUp/BIRD_O_PANEL", Line(Do("tap 480 600"), "layers"));
		string screen = Do("tap 300 700");
		Assert.Equal("ETC/TIPSSELECT_J", Line(screen, "alert"));
		Assert.Equal("yes no", Line(screen, "buttons"));
		// Agreeing to the hint shows the video ad before the hints list.
		Assert.Equal("Tips/TIPS0", Line(Do("yes"), "window"));
		Assert.Contains("video ad shown", log.ToString());
		Assert.Equal("Tips/TIPS1", Line(Do("tap 300 600"), "window"));
		Assert.Equal("Tips/TIPS101", Line(Do("tap 200 425"), "window"));
		screen = Do("tap 500 880");
		Assert.Null(Line(screen, "window"));
		Assert.Equal("CloseUp/BIRD_O_PANEL", Line(screen, "layers"));
		// Closing the hint window, unlike the information window, must not show the interstitial.
		Assert.DoesNotContain("interstitial", log.ToString());
		// Pressing the panel again raises the alert, and `no` dismisses it and leaves the close-up
		// for the room.
		screen = Do("tap 300 700,no");
		Assert.Null(Line(screen, "alert"));
		Assert.Equal("Room/1N", Line(screen, "layers"));
	}
}
