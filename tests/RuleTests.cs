/*
 * Checks game rules: each test starts from a new-game save with a few keys changed, sends commands
 * through Host.Command with six seconds of game time after each, and compares single lines of
 * Host.Describe. A second Start rebuilds the scene but keeps the PlayerPrefs keys that a new game
 * does not name.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void TapsOnAnEdgeOrOutsideEveryBoxDoNothingAndTapsScaleWithTheScreen()
	{
		Start("DIRECTION=1W");
		Assert.Equal("Room/1W_BOX", Line(Do("tap 360 500,tap 410 460,tap 300 300"), "layers"));
		// Build resets the screen to 600x1024, so this size lasts only until the next Start;
		// halved, the tap below is 410 500 in reference pixels.
		Screen.width = 1200;
		Screen.height = 2048;
		Assert.Equal("CloseUp/FLOOR_DARKBOX", Line(Do("tap 820 1000"), "layers"));
	}

	[Fact]
	public void WrongCodesKeepTheLocksShutAndDialsAndDigitsWrap()
	{
		Start("DIRECTION=2E DOOROPEN=1 DARKBOX=1");
		Assert.Equal("Item/DARKBOX Item/DARKBOX1_1 Item/DARKBOX2_1 Item/DARKBOX3_1 Item/DARKBOX4_1", Line(Do("item 1,item 1," + Repeat("tap 135 710", 4)), "layers"));
		Assert.Equal("CloseUp/LOCK CloseUp/NUM1_0 CloseUp/NUM2_0 CloseUp/NUM3_0 CloseUp/NUM4_0", Line(Do("return,tap 360 560,tap 80 725"), "layers"));
		// Ten presses on one digit bring it round to 0 again, so the lock still shows all zeros.
		Assert.Equal("CloseUp/LOCK CloseUp/NUM1_0 CloseUp/NUM2_0 CloseUp/NUM3_0 CloseUp/NUM4_0", Line(Do(Repeat("tap 212 725", 10)), "layers"));

		// The rings take 6-3-1 only once the second power is on.
		Start("DIRECTION=2E DOOROPEN=1 TREEGADGET=True");
		Do("tap 180 570," + Repeat("tap 300 717", 4) + ",tap 300 560," + Repeat("tap 300 470", 7));
		Assert.Equal("CloseUp/TREERINGS CloseUp/IN6 CloseUp/MID3 CloseUp/OUT1", Line(Host.Describe(), "layers"));
	}

	[Fact]
	public void ScrewsAreCountedInAndOutOfTheCircuitAndLeaveTheBarAtZero()
	{
		Start("DIRECTION=2S DOOROPEN=1 SCREW=1 SCREW_MINUS=1 AMTPLUS=1 AMTMINUS=1");
		Assert.Equal("SCREW_MINUS", Items(Do("tap 120 600,item 2,tap 200 820")));
		Assert.Equal("SCREW_MINUS SCREW", Items(Do("tap 200 820")));
		string screen = Do("item 1,tap 200 820,item 1,tap 200 820");
		Assert.Equal("CloseUp/CIRCUIT CloseUp/CIRCUIT_PLUS1", Line(screen, "layers"));
		Assert.Equal("SCREW_MINUS", Items(screen));
		// AMTPLUS falls from its starting 1 to 0, while AMTMINUS stays at 1.
		Assert.Equal(0, PlayerPrefs.GetInt("AMTPLUS"));
		Assert.Equal(1, PlayerPrefs.GetInt("AMTMINUS"));
	}

	[Fact]
	public void ShelfGivesBackABirdAlreadyInTheSlot()
	{
		Start("DIRECTION=2W DOOROPEN=1 BIRD_C=1 BIRD_Y=1");
		Assert.Equal("CloseUp/SHELF CloseUp/SHELF_C1", Line(Do("tap 300 700,item 1,tap 300 900"), "layers"));
		// Item 1 is now BIRD_Y; placing it in the slot that holds BIRD_C puts BIRD_C back in the
		// bar.
		string screen = Do("item 1,tap 300 900");
		Assert.Equal("CloseUp/SHELF CloseUp/SHELF_Y1", Line(screen, "layers"));
		Assert.Equal("BIRD_C", Items(screen));
		screen = Do("tap 300 900");
		Assert.Equal("CloseUp/SHELF", Line(screen, "layers"));
		Assert.Equal("BIRD_C BIRD_Y", Items(screen));
	}

	[Fact]
	public void ItemBarPagesWithArrowsPastSevenItems()
	{
		Start("AXE=1 AXEHEAD=1 AXESTICK=1 BIRD_C=1 BIRD_G=1 BIRD_M=1 BIRD_Y=1 CAMERA=1");
		// Eight items overflow the seven boxes: the first page shows six items and RightArrow, the
		// second shows LeftArrow and the remaining two.
		Assert.Equal("AXE AXEHEAD AXESTICK BIRD_C BIRD_G BIRD_M RightArrow", Items(Host.Describe()));
		Assert.Equal("LeftArrow BIRD_Y CAMERA", Items(Do("item 7")));
		Assert.Equal("LeftArrow [BIRD_Y] CAMERA", Items(Do("item 2")));
		// Back on page one, the selected BIRD_Y is off the bar, so no box shows brackets.
		Assert.Equal("AXE AXEHEAD AXESTICK BIRD_C BIRD_G BIRD_M RightArrow", Items(Do("item 1")));
	}

	[Fact]
	public void HintIsOfferedOnlyInJapaneseAndFollowsTheFirstUnsolvedStage()
	{
		Start();
		Assert.Null(Line(Do("tap 480 600,tap 300 700"), "alert"));

		Start("JAPANMODE=True DARKBOXLOCK=False");
		Assert.Equal("Tips/TIPS2", Line(Do("tap 480 600,tap 300 700,yes,tap 300 600"), "window"));
		Assert.Equal("Tips/TIPS2", Line(Do("tap 200 425"), "window"));
	}

	[Fact]
	public void FirstTapAfterClosingTheInformationWindowOnlyRedrawsIt()
	{
		Start();
		// The tap right after reopening leaves INFOLIST shown; only the repeated tap opens HOW1.
		Assert.Equal("ETC/INFOLIST", Line(Do("info,tap 500 880,info,tap 230 605"), "window"));
		Assert.Equal("ETC/HOW1", Line(Do("tap 230 605"), "window"));
	}
}
