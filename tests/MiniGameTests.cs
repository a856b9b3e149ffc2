/*
 * Drives each mini-game through the real lobby and games screen, then plays it with synthetic
 * taps, NGUI drag messages and animation events, checking the screen objects, animation sequences,
 * voices and saved logs that result. Each test goes through play or open, so a game is always
 * reached by its stage tab and UIGames.PlayGame rather than by building the screen directly. The
 * helpers share one timeline: every tap or drag advances Game by a fixed time, so the checks that
 * follow depend on these waits. UICamera.hoveredObject is global state that drag sets and some
 * tests set by hand.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The mini-games after the lobby is up: each game screen is shown as the games screen shows it, then played with
/// taps, drags and animation events.
/// </summary>
public class MiniGameTests
{
    /// <summary>
    /// Indexed by press: 0 is blue, 1 yellow, 2 red, the same order as the three counts in each
    /// PaintSplat recipe.
    /// </summary>
    static readonly string[] Tubes = { "TubeBlue", "TubeYellow", "TubeRed" };

    /// <summary>
    /// Indexed by stage id; slot 0 is null because the stage loop starts at id 1, so Screens[id]
    /// names the root object that stage opens.
    /// </summary>
    static readonly string[] Screens = { null, "UIHopToIt", "UIWhichFish", "UIHouseHunt", "UIQuackSnacks", "UINightLight",
        "UISoundsLikeFun", "UIRoundAndRound", "UIPaintSplat", "UIShadowShapes", "UIMemoryGame", "UIPuzzle", "UIFishSwish",
        "UIQuacksApples", "UIPuzzle", "UIPuzzle", "UIMemoryGame", "UIMemoryGame" };

    /// <summary>Opens the game of a stage from the games screen, on the stage's page.</summary>
    static void open(int id)
    {
        // The tab index is Kind minus one, so a stage of Kind 1 is opened from Tab0.
        Game.Tap("UIGames/UITab/GridTab/Tab" + (GameData.DStageData[id].Kind - 1) + "/ToggleTab");
        UIGames.Get.PlayGame(id);
        // Waits for the game screen to appear before the caller looks up its objects.
        Game.Run(1.5f);
    }

    /// <summary>
    /// Starts a fresh game, dismisses the notice, opens the games screen and then the given stage;
    /// the caller owns the returned Game and disposes it with using.
    /// </summary>
    static Game play(int id)
    {
        Game g = new Game().Start();
        Game.Tap("UIMessage/ButtonNo");
        Game.Tap("UIGameAndVideo/ButtonGame", 1f);
        open(id);
        return g;
    }

    /// <summary>Drags as the example does: the surface is looked up once the drag has begun.</summary>
    static void drag(string path, string onto)
    {
        GameObject piece = Game.Find(path);
        piece.SendMessage("OnDragStart");
        piece.SendMessage("OnDrag", new Vector2(10, 10));
        // A null target clears hoveredObject, so the drop lands on nothing and the piece goes back
        // where it came from.
        UICamera.hoveredObject = onto == null ? null : Game.Find(onto);
        piece.SendMessage("OnDragEnd");
        // Lets the drop's reparenting and snapping finish before the caller checks the result.
        Game.Run(0.1f);
    }

    static bool voice(string name)
    {
        // Voices are children of AudioMgr named after their clip, so a name that was never played
        // gives false instead of throwing.
        Transform source = AudioMgr.Get.transform.Find(name);
        return source != null && source.GetComponent<AudioSource>().isPlaying;
    }

    static void press(int tube, int times = 1)
    {
        // A count of zero or less presses nothing, which the recipe test relies on when a tube
        // needs no further squeezes.
        for (int i = 0; i < times; i++)
        {
            // Each squeeze waits 1.5 seconds so the next tap is not taken while the tube is still
            // animating.
            Game.Tap("UIPaintSplat/" + Tubes[tube], 1.5f);
        }
    }

    static TPaintSplatGoal shownGoal(UIPaintSplatComponent c)
    {
        // Reads the name of the sequence the goal animation is playing and finds the table row
        // with that Sequence; First throws if no row matches.
        string sequence = c.ChirpGoal.sequenceIndexToName(c.ChirpGoal.getCurrentSequenceIndex());
        return GameData.PaintSplatGoal.First(goal => goal.Sequence == sequence);
    }

    [Fact]
    public void PaintSplatSqueezesTubesAfterTheIntroAndRestarts()
    {
        using (play(8))
        {
            UIPaintSplatComponent c = UIPaintSplat.Get.GetComponent<UIPaintSplatComponent>();
            Assert.True(voice("hiquack"));
            // This tap comes while the intro voice is still playing, and the next check expects it
            // to be ignored.
            Game.Tap("UIPaintSplat/TubeBlue");
            Assert.False(c.QuackJump.isPlaying());
            Game.Run(2f);
            Assert.True(c.ChirpGoal.isPlaying());
            Game.Run(1f);

            // From here on a blue tap is counted: the duck jumps and, 1.4 seconds later, the tube
            // squirts and the paint turns blue.
            Game.Tap("UIPaintSplat/TubeBlue");
            Assert.Equal("x to b", c.QuackJump.sequenceIndexToName(c.QuackJump.getCurrentSequenceIndex()));
            Game.Run(1.4f);
            Assert.Equal("squirt1", c.Toothpastes[0].sequenceIndexToName(c.Toothpastes[0].getCurrentSequenceIndex()));
            Assert.Equal(Color.blue.ToString(), c.TexturePaint.color.ToString());
            Assert.True(c.TexturePaint.gameObject.activeSelf);
            // One blue squeeze alone does not match the goal.
            Assert.False(voice("youmatched"));
            press(0);
            Game.Tap("UIPaintSplat/TubeBlue", 1f);
            // By this point blue has been squeezed three times, and the third is expected to
            // report the tube as empty.
            Assert.True(voice("tubeempty"));

            // Restart hides the paint and the restart button, replays the goal after about eight
            // seconds, and refills the tubes, so the next squeeze starts again at squirt1.
            Game.Tap("UIPaintSplat/ButtonRestart", 2f);
            Assert.False(c.TexturePaint.gameObject.activeSelf);
            Assert.False(c.ButtonRestart.gameObject.activeSelf);
            Game.Run(8f);
            Assert.True(c.ChirpGoal.gameObject.activeSelf);
            Game.Run(1f);
            press(0);
            Assert.Equal("squirt1", c.Toothpastes[0].sequenceIndexToName(c.Toothpastes[0].getCurrentSequenceIndex()));

            Game.Tap("UIPaintSplat/ButtonBack");
            Assert.True(UIGames.Visible);
            // After leaving, the paint screen is still held as UI2D's TempUI while the games
            // screen shows.
            Assert.Same(UIPaintSplat.Get, UI2D.Get.TempUI);
        }
    }

    [Fact]
    public void PaintSplatMatchesBothRecipesOfTheGoalInItsColour()
    {
        using (play(8))
        {
            // Waits for the intro to end so that the goal animation is already running when
            // shownGoal reads it.
            Game.Run(3f);
            UIPaintSplatComponent c = UIPaintSplat.Get.GetComponent<UIPaintSplatComponent>();
            TPaintSplatGoal goal = shownGoal(c);
            // The table stores the colour as bytes, and alpha is fixed at 255 so the comparison is
            // with an opaque colour.
            Color colour = new Color32(goal.Color[0], goal.Color[1], goal.Color[2], 255);
            // Holds how many times each tube has been squeezed, so the second recipe only adds the
            // difference. For example, if Goal1 is {1,0,2} and Goal2 is {2,1,2}, the second pass
            // squeezes blue once, yellow once and red not at all.
            int[] done = { 0, 0, 0 };
            foreach (int[] recipe in new[] { goal.Goal1, goal.Goal2 })
            {
                for (int i = 0; i < 3; i++)
                {
                    press(i, recipe[i] - done[i]);
                    done[i] = recipe[i];
                }
                Assert.True(voice("youmatched"));
                Assert.Equal(colour.ToString(), c.TexturePaint.color.ToString());
            }
        }
    }

    [Fact]
    public void RoundAndRoundStartsEachTopicTakesDropsAndGoesBack()
    {
        using (Game g = play(7))
        {
            // After 0.9 seconds the game group is not built yet; 0.2 seconds later it is.
            Game.Tap("UIRoundAndRound/IntroGroup/Bird", 0.9f);
            Assert.Null(GameObject.Find("UIRoundAndRound/GameGroup"));
            Game.Run(0.2f);
            RoundAndRoundButton piece = Game.Find("UIRoundAndRound/GameGroup/Drag0/RoundAndRoundButton").GetComponent<RoundAndRoundButton>();
            // The first nine characters of a Bird piece's sprite name are cycleBird.
            Assert.Equal("cycleBird", piece.SpriteItem.spriteName.Substring(0, 9));
            drag("UIRoundAndRound/GameGroup/Drag0/RoundAndRoundButton", "UIRoundAndRound/GameGroup/Drop3");
            // A drop on a ring slot reparents the piece under that slot.
            Assert.Equal("Drop3", piece.transform.parent.name);
            Game.Tap("UIRoundAndRound/GameGroup/ButtonRestart");
            // Restart writes an event into the fake server's events.log, and the test only looks
            // for the tab-separated value 12 in it.
            Assert.Contains("\t12\t", File.ReadAllText(Path.Combine(g.Dir, "server", "events.log")));

            // Back inside a topic returns to the intro, not to the games screen.
            Game.Tap("UIRoundAndRound/ButtonBack");
            Assert.NotNull(GameObject.Find("UIRoundAndRound/IntroGroup"));
            Game.Tap("UIRoundAndRound/IntroGroup/Dandelion");
            Assert.NotNull(GameObject.Find("UIRoundAndRound/GameGroup/Drop5"));
            // Two back keys: the first leaves Dandelion for the intro and the second leaves the
            // game for the games screen.
            Game.Back();
            Game.Back();
            Assert.False(UIRoundAndRound.Visible);
            Assert.True(UIGames.Visible);
        }
    }

    [Fact]
    public void RoundAndRoundRingHoldsOnePieceASlotForFourAndSixPieces()
    {
        using (play(7))
        {
            UIRoundAndRoundComponent c = UIRoundAndRound.Get.GetComponent<UIRoundAndRoundComponent>();
            foreach (string topic in new[] { "Dandelion", "Butterfly", "Sunflower", "Cherry" })
            {
                Game.Tap("UIRoundAndRound/IntroGroup/" + topic, 1.1f);
                // PicQuality is both the number of pieces and the number of active ring slots for
                // a topic, four or six in these topics.
                int quality = GameData.DRoundAndRoundData.Values.First(t => t.Name == topic).PicQuality;
                RoundAndRoundButton[] pieces = c.GameGroup.GetComponentsInChildren<RoundAndRoundButton>();
                Assert.Equal(quality, pieces.Length);
                Assert.Equal(quality, c.DropAy.Count(slot => slot.gameObject.activeSelf));
                int placed = pieces.Count(p => c.DropAy.Any(slot => slot.transform == p.transform.parent));
                // Some pieces start already placed on the ring: one or two for a four-piece topic,
                // one to three for a six-piece topic.
                Assert.InRange(placed, 1, quality == 4 ? 2 : 3);
                // A piece can be dragged exactly when it sits in a tray slot, so pieces already on
                // the ring are fixed.
                Assert.All(pieces, p => Assert.Equal(p.DragDropItem.interactable, c.DragAy.Any(slot => slot.transform == p.transform.parent)));
                Game.Tap("UIRoundAndRound/ButtonBack");
            }
        }
    }

    const string Tray = "UIPuzzle/Tray/ScrollView/Grid/PuzzleCell";

    static DragDropPuzzle cell(int k)
    {
        // Finds the piece by name wherever it has been reparented, in the tray or on the board.
        return UIPuzzle.Get.GetComponentsInChildren<DragDropPuzzle>().First(p => p.name == "PuzzleCell" + k);
    }

    [Fact]
    public void PuzzlePiecesDroppedOnThePromptSnapAndTheLastEndsTheGame()
    {
        using (play(11))
        {
            UIPuzzle puzzle = UIPuzzle.Get;
            // The puzzle is played twice: Next after the first round deals a fresh set of four,
            // and Close after the second leaves to the games screen.
            for (int round = 0; round < 2; round++)
            {
                Assert.Equal(4, Game.Find("UIPuzzle/Tray/ScrollView/Grid").transform.childCount);
                for (int k = 0; k < 4; k++)
                {
                    // Pieces waiting in the tray are drawn at the drag-drop scale until they are
                    // placed.
                    Assert.Equal(puzzle.DDS.DropScale, cell(k).transform.localScale.x);
                    Assert.False(UINext.Visible);
                    drag(Tray + k, "UIPuzzle/Board/Prompt");
                    // A drop on the prompt moves the piece onto the board at its RightPos.
                    Assert.Same(Game.Find("UIPuzzle/Board").transform, cell(k).transform.parent);
                    Assert.Equal(cell(k).RightPos, cell(k).transform.localPosition);
                }
                Game.Run(0.2f);
                Game.Tap(round == 0 ? "UINext/ButtonNext" : "UINext/ButtonClose");
                Assert.False(UINext.Visible);
            }
            Assert.False(UIPuzzle.Visible);
            Assert.True(UIGames.Visible);
        }
    }

    [Fact]
    public void PuzzlePiecesSnapWithinDockValueAndPlacedNeighboursMoveTogether()
    {
        using (play(14))
        {
            UIPuzzle puzzle = UIPuzzle.Get;
            Assert.Equal(9, Game.Find("UIPuzzle/Tray/ScrollView/Grid").transform.childCount);
            // Starting a drag moves the prompt to the piece's RightPos; dropping on nothing then
            // removes the prompt and sends the piece back to the tray at tray scale.
            Game.Find(Tray + 1).SendMessage("OnDragStart");
            Assert.Equal(cell(1).RightPos, Game.Find("UIPuzzle/Board/Prompt").transform.localPosition);
            UICamera.hoveredObject = null;
            cell(1).SendMessage("OnDragEnd");
            Assert.Null(GameObject.Find("UIPuzzle/Board/Prompt"));
            Assert.Same(Game.Find("UIPuzzle/Tray/ScrollView/Grid").transform, cell(1).transform.parent);
            Assert.Equal(puzzle.DDS.DropScale, cell(1).transform.localScale.x);

            drag(Tray + 1, "UIPuzzle/Board");
            // A drop on the bare board leaves the piece at the board's origin, not at its
            // RightPos.
            Assert.Equal(Vector3.zero, cell(1).transform.localPosition);
            // CheckCorrectPos snaps only within DockValue: a piece DockValue+1 above its RightPos
            // stays where it is, while one DockValue-1 above snaps into place.
            cell(1).transform.localPosition = cell(1).RightPos + new Vector3(0, cell(1).DockValue + 1);
            puzzle.CheckCorrectPos(cell(1));
            Assert.NotEqual(cell(1).RightPos, cell(1).transform.localPosition);
            cell(1).transform.localPosition = cell(1).RightPos + new Vector3(0, cell(1).DockValue - 1);
            puzzle.CheckCorrectPos(cell(1));
            Assert.Equal(cell(1).RightPos, cell(1).transform.localPosition);
            // A placed piece with no placed neighbour keeps group 0.
            Assert.Equal(0, cell(1).GroupNo);

            drag(Tray + 4, "UIPuzzle/Board");
            drag(Tray + 8, "UIPuzzle/Board/Prompt");
            // Cell 4 is placed next to cell 1, so both join one non-zero group, while cell 8,
            // placed with no placed neighbour, stays in group 0.
            Assert.Equal(cell(1).GroupNo, cell(4).GroupNo);
            Assert.NotEqual(0, cell(4).GroupNo);
            Assert.Equal(0, cell(8).GroupNo);

            cell(4).SendMessage("OnDragStart");
            cell(4).SendMessage("OnDrag", new Vector2(30, 40));
            // Dragging cell 4 by (30,40) moves its group-mate cell 1 by the same offset, and
            // dropping on the board snaps both back.
            Assert.Equal(cell(1).RightPos + new Vector3(30, 40), cell(1).transform.localPosition);
            UICamera.hoveredObject = Game.Find("UIPuzzle/Board");
            cell(4).SendMessage("OnDragEnd");
            Assert.Equal(cell(1).RightPos, cell(1).transform.localPosition);
        }
    }

    [Fact]
    public void NightLightDanceEndOffersTheIntroOrTheGamesScreen()
    {
        using (play(5))
        {
            // Sending the dance's end event by hand stands for the end of the success animation,
            // which should remove the success scene and offer the next screen.
            Game.Find("UINightLight/SuccessScene/Dance").SendMessage("OnDanceEnd");
            Game.Run(0.3f);
            Assert.Null(GameObject.Find("UINightLight/SuccessScene"));
            Game.Tap("UINext/ButtonNext");
            Assert.False(UINext.Visible);
            // The lookup confirms that Next took the player back to the intro.
            Game.Find("UINightLight/IntroGroup");

            // Hiding and showing the screen resets it, so the success scene's dance exists again
            // for the Close path.
            UINightLight.Visible = false;
            UINightLight.Visible = true;
            Game.Find("UINightLight/SuccessScene/Dance").SendMessage("OnDanceEnd");
            Game.Tap("UINext/ButtonClose");
            Assert.False(UINightLight.Visible);
            Assert.True(UIGames.Visible);
        }
    }

    [Fact]
    public void EachStageOpensItsGameAtItsLevelAndBackOrTheBackKeyLeavesIt()
    {
        using (new Game().Start())
        {
            Game.Tap("UIMessage/ButtonNo");
            Game.Tap("UIGameAndVideo/ButtonGame", 1f);
            for (int id = 1; id < Screens.Length; id++)
            {
                // The level comes from the stage's SubTitle less 3201, and it chooses the memory
                // level's child and the puzzle size.
                int level = GameData.DStageData[id].SubTitle - 3201;
                // Each stage is left once with its Back button and once with the back key, and the
                // games screen must come back both times.
                foreach (bool key in new[] { false, true })
                {
                    open(id);
                    Assert.False(UIGames.Visible);
                    Game.Find(Screens[id]);
                    if (Screens[id] == "UIMemoryGame")
                    {
                        Game.Find("UIMemoryGame/" + (UIMemoryGame.EMemoryLevel)level);
                    }
                    if (Screens[id] == "UIPuzzle")
                    {
                        // A puzzle of level L has (L+2)^2 cells: level 0 gives the four of the
                        // first puzzle test and level 1 the nine of the second.
                        Assert.Equal((level + 2) * (level + 2), Game.Find("UIPuzzle/Tray/ScrollView/Grid").transform.childCount);
                    }
                    if (key)
                    {
                        Game.Back();
                    }
                    else
                    {
                        Game.Tap(Screens[id] + "/ButtonBack");
                    }
                    Assert.Null(GameObject.Find(Screens[id]));
                    Assert.True(UIGames.Visible);
                }
            }
        }
    }
}
