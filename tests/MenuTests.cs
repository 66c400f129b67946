/*
 * Covers the mission menu: selection, lock state, start-up for each mission, returning to the
 * menu, unlocking, score keeping, the timed return to the main menu and the loading scenes. Unlock
 * flags and the score live in PlayerPrefs, and the selected mission is a static index.
 */
using UnityEngine;
using Xunit;

// The mission menu, the start of a mission, its end, and the loading levels.
public class MenuTests : GameTest
{
    [Fact]
    public void PickingAMissionShowsItsDescriptionAndPlayOnlyWhenUnlocked()
    {
        Load("Ilha");
        Assert.Equal(1, PlayerPrefs.GetInt("UNLOCK_1"));
        Assert.False(Find<Renderer>("Cadeado1").enabled);
        Assert.True(Find<Renderer>("Cadeado2").enabled);

        Tap("Missao2");
        // Selecting a locked mission still shows its description but hides "Jogar". After UNLOCK_2
        // is set, selecting it again hides the padlock and shows "Jogar".
        Assert.Equal(2, ClickMission.indiceSelecionado);
        Assert.True(Find("Descricao2").activeSelf);
        Assert.False(Find("Descricao1").activeSelf);
        Assert.False(Find("Jogar").activeSelf);

        PlayerPrefs.SetInt("UNLOCK_2", 1);
        Tap("Missao2");
        Assert.False(Find<Renderer>("Cadeado2").enabled);
        Assert.True(Find("Jogar").activeSelf);
    }

    [Theory]
    [InlineData(1, 700, -2300, "EnemyColider", "Untagged")]
    [InlineData(2, 0, -3580.71f, "Untagged", "EnemyColider")]
    [InlineData(3, 700, -6000, "EnemyColider", "Untagged")]
    [InlineData(4, 0, -3580.71f, "EnemyColider", "EnemyColider")]
    public void PlayLeavesTheMenuAndSetsTheMissionUp(int mission, float speed, float z, string tag0, string tag1)
    {
        Fly(mission);

        Assert.False(Find<Camera>("CameraMenu").enabled);
        Assert.True(Find<Camera>("CameraPlane").enabled);
        Assert.True(Find<AudioListener>("CameraPlane").enabled);
        Assert.True(Find("Boeing").activeSelf);
        Assert.False(Find("MenuPrincipal").activeSelf);
        // Missions 2 and 4 start at speed 0 and z -3580.71; the others start at 700. The position
        // check allows up to 2 units of travel after start.
        Assert.Equal(speed, moveairplane.speed);
        Assert.InRange(Find("Boeing").transform.position.z - z, -2, 0);
        Assert.InRange(Find("Boeing").transform.eulerAngles.y, 179, 181);
        Assert.Equal(tag0, Find("Aeroporto0").tag);
        Assert.Equal(tag1, Find("Aeroporto1").tag);
        // The airport tags mark where enemies are for each mission, and the parking area is hidden
        // only in mission 4.
        Assert.Equal(mission != 4, Find("Estacionamento").activeSelf);
    }

    [Fact]
    public void PlayPutsTheLookSliderBack()
    {
        Fly(1);
        Vector2 slide = Levels.On(Find("Slide"));
        Levels.Drag(slide, slide + new Vector2(100, 0), 5);
        Tap("BotaoMenu");
        Tap("Jogar");
        Frames(1);

        // After Play, the slider is back at -3 and the camera at 0°, whatever the earlier drag
        // set.
        Assert.Equal(-3, Find("Slide").transform.localPosition.x, 3);
        Assert.Equal(0, Find("CameraPlane").transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void TheMenuButtonShowsTheMenuAgain()
    {
        Fly(1);
        Tap("BotaoMenu");

        Assert.True(ClickPlay.isOnMenu);
        Assert.True(Find("MenuPrincipal").activeSelf);
        Assert.True(Find<Camera>("CameraMenu").enabled);
        Assert.False(Find<Camera>("CameraPlane").enabled);
        Assert.False(Find("Boeing").activeSelf);
    }

    [Theory]
    [InlineData(1, "UNLOCK_2", "UNLOCK_2")]
    [InlineData(6, "UNLOCK_7", "UNLOCK_8")]
    public void ReachingTheStopPointUnlocksTheNextMissions(int mission, string unlock, string alsoUnlock)
    {
        Fly(1);
        ClickMission.indiceSelecionado = mission;
        moveairplane.speed = 0;
        Find("Boeing").transform.position = Find("FimDaMissao").transform.position + new Vector3(0, 0, 20);
        Frames(95);
        // Standing 20 units past the stop point, nothing is unlocked after 95 frames, but it is
        // within 10 more. Mission 6 unlocks both 7 and 8.
        Assert.False(PlayerPrefs.HasKey(unlock));

        Frames(10);
        Assert.Equal(1, PlayerPrefs.GetInt(unlock));
        Assert.Equal(1, PlayerPrefs.GetInt(alsoUnlock));
        Assert.True(ClickPlay.isOnMenu);
    }

    [Fact]
    public void TheChosenPlaneIsThePlayerWithTheMissionsGoalAndSpeed()
    {
        PlayerPrefs.SetInt("USER_PLANE", 3);
        Load("Midway");

        Assert.Same(Find("Spitfire"), GameObject.FindGameObjectWithTag("PlayerColider"));
        Assert.False(Find("P51").activeSelf);
        // Choosing plane 3 makes "Spitfire" the tagged player, while "P51" is deactivated and
        // untagged.
        Assert.Equal("", Find("P51").tag);
        Assert.Equal(3, MissionConfig.goalEnemiesKill);
        Assert.Equal(1, ClickMission.indiceSelecionado);
        Assert.Equal(700, moveairplane.speed);
        Assert.Equal("Midway", PlayerPrefs.GetString("MISSION_NAME"));
    }

    [Fact]
    public void ACrashKeepsTheBestScoreAndLoadsTheMainMenuLater()
    {
        PlayerPrefs.SetInt("SCORE", 1);
        Load("Midway");
        KillsCount.enemiesDestroyed = 2;
        Plane.destruirAviao();
        Frames(198);
        // After 198 frames the score of 2 has already been saved while Midway is still loaded.
        // Lowering the kills to 0 then leaves it at 2, so only a better score replaces it.
        Assert.Equal(2, PlayerPrefs.GetInt("SCORE"));
        Assert.Equal("Midway", Application.loadedLevelName);

        KillsCount.enemiesDestroyed = 0;
        Frames(3);
        Assert.Equal(2, PlayerPrefs.GetInt("SCORE"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MeetingTheKillGoalLoadsTheMainMenuLater()
    {
        Load("Midway");
        KillsCount.enemiesDestroyed = 3;
        Frames(198);
        Assert.Equal("Midway", Application.loadedLevelName);
        Frames(3);
        // Reaching the goal also returns to "MainMenu" after 199 to 201 frames, not at once.
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(5, true)]
    [InlineData(3, false)]
    public void NightMissionsAreTold(int mission, bool night)
    {
        ClickMission.indiceSelecionado = mission;
        Assert.Equal(night, Mission1.isNight1());
    }

    [Fact]
    public void TheLoadingBarGrowsUntilTheCityIsLoaded()
    {
        Load("Loading");
        Assert.Equal("Loading city... 0 %", Text("TextoCarregando"));
        Frames(5);
        Assert.Equal("Loading city... 50 %", Text("TextoCarregando"));
        // Halfway through, the text reads 50 % and the bar's x scale is 8. "Ilha" is loaded within
        // 5 more frames.
        Assert.Equal(8, Find("Barra").transform.localScale.x);
        Frames(5);
        Assert.Equal("Ilha", Application.loadedLevelName);
    }

    [Fact]
    public void TheLazyLoaderOpensMidwayOnItsSecondFrame()
    {
        Load("LoadingMidway");
        Frames(1);
        Assert.Equal("LoadingMidway", Application.loadedLevelName);
        Frames(1);
        // The loader keeps its own scene for one frame and opens Midway on the next.
        Assert.Equal("Midway", Application.loadedLevelName);
    }
}
