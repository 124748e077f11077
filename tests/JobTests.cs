using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// One test a job of ../shared/JOBS.md, each played through the host's scenes and commands.
public class JobTests
{
    [Fact]
    public void MenuLabelIsIniciarOnlyAtLevelOne()
    {
        // Level 1 shows "Iniciar"; both an unsaved level (null) and level 7 show "Continuar" on
        // the same object.
        foreach (var (level, label) in new (int?, string)[] { (1, "Iniciar"), (null, "Continuar"), (7, "Continuar") })
        {
            Start("Menu", level);
            Assert.Equal(label, Text("Iniciar"));
            // In C#, null != 1 is true, so Reiniciar must also exist when nothing is saved.
            Assert.Equal(level != 1, Host.Find("Reiniciar") != null);
        }
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndSalirQuits()
    {
        // Each button starts from a fresh Menu at level 1, so each click starts from the same
        // state.
        foreach (var (button, scene) in new[] { ("Iniciar", "Sample"), ("Niveles", "LevelSelector"), ("Practicar", "operations") })
        {
            Start("Menu", 1);
            Host.Do("click " + button);
            // LoadScene only queues the name, so reading Scene here relies on Host.Do having run
            // the queued load.
            Assert.Equal(scene, Scene);
        }
        Start("Menu");
        Host.Do("click Salir");
        // Quitting is observed only through the quitRequested flag.
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ReiniciarSavesLevelOneAndStartsIt()
    {
        Start("Menu", 9);
        Host.Do("click Reiniciar");
        // The tutorial's opening sentence shows that level 1 actually started, not just that it
        // was saved.
        Assert.Equal(1, PlayerPrefs.GetInt("lvlnumber"));
        Assert.StartsWith("Bienvenido explorador!", Text("DialogueText"));
    }

    [Fact]
    public void LevelSelectorListsReachedLevelsAndStartsTheClickedOne()
    {
        Start("LevelSelector");
        // With no lvlreach saved, Content has no entries, so the list is rebuilt only when the
        // scene starts again.
        Assert.Equal(0, Host.Find("Content").transform.childCount);
        PlayerPrefs.SetInt("lvlreach", 3);
        Host.Start("LevelSelector");
        // Entries are named by number, and their parsed labels keep two trailing spaces.
        Assert.Equal(new[] { "lvl 1  ", "lvl 2  ", "lvl 3  " }, new[] { "1", "2", "3" }.Select(Text));
        Assert.Null(Host.Find("4"));
        Host.Do("click 2");
        Assert.Equal(2, PlayerPrefs.GetInt("lvlnumber"));
        Assert.StartsWith("Veo que empiezas", Text("DialogueText"));
        // Host.Start rebuilds the scene without clearing prefs, unlike Play.Start, so lvlreach 3
        // still holds.
        Host.Start("LevelSelector");
        Host.Do("click Back");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void TutorialShowsEachSentenceThenOpensTheMap()
    {
        Start("Sample", 3);
        // Each Continue click advances exactly one Lvltext sentence, and the map stays hidden
        // throughout.
        foreach (var sentence in Object.FindObjectOfType<Gamelvl>().Lvltext)
        {
            Assert.Equal(sentence, Text("DialogueText"));
            Assert.Null(Host.Find("Map"));
            Host.Do("click Continue");
        }
        Assert.Null(Host.Find("Dialogue"));
        Assert.Null(Host.Find("Map"));
        // After the last sentence, the dialogue closes, but the map appears only after a
        // one-second wait.
        Host.Do("wait 1");
        Assert.NotNull(Host.Find("Map"));
    }

    [Fact]
    public void ClickOnTheTutorialsLinkOpensItsUrlAndOffItNothing()
    {
        Start("Sample", 6);
        // Five clicks at level 6 reach the sentence with a link; only the linked word prints an
        // OpenURL line.
        for (int i = 0; i < 5; i++) Host.Do("click Continue");
        Assert.Equal("OpenURL https://www.youtube.com/watch?v=ZzgQ9OCULzo\n", Printed("click DialogueText Link"));
        Assert.Equal("", Printed("click DialogueText revisar"));
    }

    [Fact]
    public void MapHasTheLevelsGridLabelsClueAndSigns()
    {
        // Tile counts follow the grid sizes: 16 is 16×1 at level 1, 441 is 21×21, 2601 is 51×51,
        // and 3721 is 61×61.
        foreach (var (level, tiles) in new[] { (1, 16), (3, 16), (6, 441), (18, 2601), (38, 3721), (44, 3721) })
        {
            OpenMap(level);
            Assert.Equal(tiles, Host.Find("TileMap").transform.childCount);
            Assert.Equal("x 0,\ny 0", Text("0,0"));
            Assert.Matches(@"^ ?X = -?\d", Text("ClueX"));
            // The X and Y panels show the same text as the clue.
            Assert.Equal((Text("ClueX"), Text("ClueY")), (Text("X"), Text("Y")));
            Assert.Equal(level >= 44, Host.Find("Signos") != null);
        }
    }

    [Fact]
    public void DiggingTheCluesTileWinsAndSiStartsTheNextLevel()
    {
        OpenMap(2);
        // The name takes the first digit run of ClueX with y 0, so this relies on level 2's clue
        // being a bare number on a single row.
        string tile = Regex.Match(Text("ClueX"), @"\d+").Value + ",0";
        // A single click alone must not dig, so no end panel appears yet.
        Host.Do("click " + tile);
        Assert.Null(Host.Find("Reiniciar"));
        Host.Do("dclick " + tile);
        Assert.StartsWith("Hemos terminado el trabajo aqui", Text("Reiniciar"));
        Assert.Null(Host.Find("TileMap"));
        // Winning level 2 saves 3 both as the current level and as the highest reached.
        Assert.Equal((3, 3), (PlayerPrefs.GetInt("lvlnumber"), PlayerPrefs.GetInt("lvlreach")));
        Host.Do("click Si");
        Assert.StartsWith("Increible!", Text("DialogueText"));
    }

    [Fact]
    public void FiveMissesEndTheDigAndNoReturnsToMenu()
    {
        OpenMap(2);
        // The 15 tiles of the 16-tile row that aren't valido.
        var wrong = Enumerable.Range(0, 16).Select(x => x + ",0").Where(name => !Host.Find(name).GetComponent<Tiles>().valido).ToArray();
        for (int miss = 1; miss < 5; miss++)
        {
            // Misses 1 to 4 count the palas down, from "x 4" to "x 1", and remove each dug tile.
            Host.Do("dclick " + wrong[miss]);
            Assert.Equal($"x {5 - miss}", Text("Palas"));
            Assert.Null(Host.Find(wrong[miss]));
        }
        // The fifth miss ends the dig, removing the map and coordinate panel.
        Host.Do("dclick " + wrong[0]);
        Assert.Null(Host.Find("TileMap"));
        Assert.Null(Host.Find("PanelXY"));
        Assert.StartsWith("Parece que no encontraste el sitio.", Text("Reiniciar"));
        Host.Do("click No");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void CameraZoomsAndPansWithinTheGrid()
    {
        OpenMap(5);
        var camera = Camera.main;
        // Zoom is clamped to an orthographic size between 3 and 20 whatever the scroll size.
        Host.Do("scroll 10");
        Assert.Equal(3f, camera.orthographicSize);
        Host.Do("scroll -10");
        Assert.Equal(20f, camera.orthographicSize);
        Host.Do("drag 960 540 900 500");
        Assert.True(camera.transform.position.x > 0f && camera.transform.position.y > 0f);
        // A drag far past the grid stops at (10,10), the camera bound.
        Host.Do("drag 960 540 0 0");
        Assert.Equal((10f, 10f), (camera.transform.position.x, camera.transform.position.y));

        var grid = Object.FindObjectOfType<GridCam>();
        // Setting the mouse directly tests GridCam's own per-frame handling: one frame starts the
        // drag, moving the mouse pans, and an unmoved frame leaves the camera still.
        Input.mousePosition = new Vector3(960f, 540f, 0f);
        Input.mouseDown = true;
        Host.Frames(1);
        Assert.True(grid.isDragging);
        Input.mousePosition = new Vector3(1020f, 580f, 0f);
        Host.Frames(1);
        var moved = camera.transform.position;
        Assert.True(moved.x < 10f && moved.y < 10f);
        Host.Frames(1);
        Assert.Equal(moved, camera.transform.position);
        Host.Do("key Escape");
        Assert.False(grid.isDragging);
    }

    [Fact]
    public void PauseStopsTimeAndTheMapUntilResumed()
    {
        OpenMap(2);
        var grid = Object.FindObjectOfType<GridCam>();
        // Pause can be undone by Resume, by Escape twice, or by the Pause button again; each pause
        // sets timeScale 0 and disables GridCam.
        foreach (var (pause, resume) in new[] { ("click Pause", "click Resume"), ("key Escape", "key Escape"), ("click Pause", "click Pause") })
        {
            Host.Do(pause);
            Assert.NotNull(Host.Find("PauseMenu"));
            Assert.Equal((0f, false), (Time.timeScale, grid.enabled));
            Host.Do(resume);
            Assert.Null(Host.Find("PauseMenu"));
            Assert.Equal((1f, true), (Time.timeScale, grid.enabled));
        }
        Host.Do("click Pause");
        Host.Do("click Restart");
        // Restart and Exit must both put timeScale back to 1, not only change scene.
        Assert.Equal(("Sample", 1f), (Scene, Time.timeScale));
        Assert.NotNull(Host.Find("Dialogue"));
        OpenMap(2);
        Host.Do("click Pause");
        Host.Do("click Exit");
        Assert.Equal(("Menu", 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void BackgroundShowsThePlaceOfTheLevel()
    {
        // Level 1 has no sprite, so the ?. yields null.
        foreach (var (level, place) in new[] { (1, null), (7, "PeruMachupichu"), (10, "PeruCaral"), (18, "PeruPuruchuco"), (23, "Guatemala"), (33, "Grecia"), (40, "Argentina") })
        {
            Start("Sample", level);
            var background = Host.Find("Background");
            Assert.Equal(place, background.GetComponent<Image>().sprite?.name);
            var scale = background.transform.localScale;
            // The x scale is rounded to three places before comparing.
            Assert.Equal((1.778, 1f, 1f), (System.Math.Round(scale.x, 3), scale.y, scale.z));
        }
    }

    [Fact]
    public void GuidesOpenTheirUrlOrWarnWithoutOne()
    {
        OpenMap(6);
        // At level 6 only the first two guides are active.
        Assert.Equal(new[] { "EjeY", "Suma" }, Shown("Guias"));
        Assert.Equal("OpenURL https://www.youtube.com/watch?v=ZzgQ9OCULzo\n", Printed("click Suma"));
        // A guide without a URL writes to standard error instead of opening anything.
        Assert.Equal("No URL assigned to this button.\n", Printed("click EjeY", errors: true));
    }

    [Fact]
    public void PracticeBoardCountsRightAnswersAndKeepsTheProblemOnAWrongOne()
    {
        Start("operations");
        // A leading "= " or a missing "=" is still read as the number; both answers count, making
        // a streak of 2.
        Host.Do("set Respuesta = " + Answer());
        Host.Do("set Respuesta " + Answer());
        Assert.Equal("Correctas seguidas= 2", Text("Seguidas"));
        string problem = Text("Operation");
        // Non-numeric input changes neither the streak nor the problem.
        Host.Do("set Respuesta no se");
        Assert.Equal(("Correctas seguidas= 2", problem), (Text("Seguidas"), Text("Operation")));
        Host.Do("set Respuesta " + (Answer() + 1));
        // An answer off by one leaves the same problem, shows a streak of 1, and keeps the combo
        // maximum at 2.
        Assert.Equal(("Correctas seguidas= 1", "Combo maximo = 2", problem), (Text("Seguidas"), Text("Combo"), Text("Operation")));

        // After these four clicks in this order, Suma ends on, and the next problem is an
        // addition.
        foreach (var toggle in new[] { "Resta", "Multi", "Divi", "Suma" }) Host.Do("click " + toggle);
        Assert.True(Host.Find("Suma").GetComponent<Toggle>().isOn);
        Host.Do("click Nueva");
        Assert.Contains(" + ", Text("Operation"));
        Host.Do("click Multi");
        Host.Do("click Suma");
        // With Multi switched back on, Suma can be switched off.
        Assert.False(Host.Find("Suma").GetComponent<Toggle>().isOn);
    }

    // The answer to the problem on the board, worked out from its last line, "a op b=".
    static int Answer()
    {
        // The end-anchored pattern matches only the board's last line. For "12 / 4=" it gives a =
        // 12, op "/" and b = 4.
        var last = Regex.Match(Text("Operation"), @"(\d+) ([-+*/]) (\d+)=$");
        int a = int.Parse(last.Groups[1].Value), b = int.Parse(last.Groups[3].Value);
        // Any other operator falls to integer division: 12 / 4 gives 3, and 7 / 2 gives 3.
        return last.Groups[2].Value switch { "+" => a + b, "-" => a - b, "*" => a * b, _ => a / b };
    }

    [Fact]
    public void VolumeFollowsTheSliderIsSavedAndOneMusicObjectLivesOn()
    {
        Start("Menu");
        Host.Do("set Volumen 0.8");
        // The slider sets the music volume and saves Volumen in one step.
        Assert.Equal((0.8f, 0.8f), (GameObject.Find("music").GetComponent<AudioSource>().volume, PlayerPrefs.GetFloat("Volumen")));
        Host.Do("click Niveles");
        Host.Do("click Back");
        // Going to another scene and back must still leave exactly one music object, carrying the
        // same volume.
        Assert.Single(GameObject.all, go => go.name == "music");
        Assert.Equal(0.8f, GameObject.Find("music").GetComponent<AudioSource>().volume);
        Host.Start("Menu");
        // A rebuilt Menu reads the saved volume back into both the slider and the music.
        Assert.Equal((0.8f, 0.8f), (GameObject.Find("music").GetComponent<AudioSource>().volume, Host.Find("Volumen").GetComponent<Slider>().value));
    }

    [Fact]
    public void DropdownSampleWritesBothValuesOrAsksForASelection()
    {
        Start("DropdownSample");
        Host.Do("set Dropdown 2");
        Host.Do("click Button");
        // With only Dropdown set, the button asks for a selection; both must be chosen to print "2
        // - 1".
        Assert.Equal("Error: Please make a selection", Text("Text"));
        Host.Do("set DropdownPlaceholder 1");
        Host.Do("click Button");
        Assert.Equal("Selected values:\n2 - 1", Text("Text"));
    }
}
