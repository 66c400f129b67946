/*
 * Checks what the HUD shows: the speed text and engine volume, minimap markers and distances, the
 * frame rate tier with its detail levels, and the kills label. Scenes are stepped by frames,
 * enemies are placed from the spawner's prefab, and the HUD labels are read as text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// What the HUD reads.
public class HudTests : GameTest
{
    [Fact]
    public void TheSpeedometerAndEngineVolumeFollowTheSpeedFourTimesASecond()
    {
        Fly(1);
        var shown = new HashSet<string>();
        for (int i = 0; i < 30; i++)
        {
            moveairplane.speed = 1000 + i;
            Frames(1);
            shown.Add(Text("TextoVelocidade"));
        }
        // Thirty frames with a changing speed produce only 4 or 5 different texts, so the label
        // refreshes about four times a second.
        Assert.InRange(shown.Count, 4, 5);

        moveairplane.speed = 800;
        Frames(9);
        // A speed of 800 reads as "320.00 km/h", the same 0.4 factor as 700 reading as 280.
        Assert.Equal("320.00 km/h", Text("TextoVelocidade"));
        Assert.Equal(1.2f, Find<UpdateVelocimetro>("Velocimetro").som.volume, 3);
        Assert.Equal(Color.red, Find<Renderer>("TextoAltitude").material.color);
    }

    [Theory]
    [InlineData(1000, 2000, 1, 2, "2236 m")]
    [InlineData(5000, 5000, 3.536f, 3.536f, "7071 m")]
    [InlineData(8000, 3000, 4.682f, 1.756f, "8544 m")]
    public void TheMinimapMarksEachEnemyAndPullsAFarOneToItsRim(float dx, float dz, float x, float y, string distance)
    {
        Load("Midway");
        moveairplane.speed = 0;
        Vector3 hero = Find("P51").transform.position;
        Object.Instantiate(Find<EnemySpawn>("Spawn").enemy, hero + new Vector3(dx, 0, dz), Quaternion.identity);
        Frames(10);

        Assert.Equal(new[] { true, false }, new[] { Find("Marcador0").activeSelf, Find("Marcador1").activeSelf });
        Vector3 marker = Find("Marcador0").transform.localPosition;
        // The cases fit one marker unit per 1000 m, limited to a radius of 5. At 1000, 2000 the
        // distance is 2236 m and the marker sits at (1, 2). At 5000, 5000 the distance is 7071 m,
        // and 5 × 0.7071 gives 3.536. At 8000, 3000, scaling to 5 / 8544 gives 4.682 and 1.756.
        Assert.Equal(x, marker.x, 2);
        Assert.Equal(y, marker.z, 2);
        Assert.Equal(distance, Text("Distancia1"));
    }

    [Fact]
    public void TheMinimapMarksFifteenEnemiesAtMost()
    {
        Load("Midway");
        moveairplane.speed = 0;
        Vector3 hero = Find("P51").transform.position;
        for (int i = 0; i < 16; i++)
            Object.Instantiate(Find<EnemySpawn>("Spawn").enemy, hero + new Vector3(1000 + 100 * i, 0, 2000), Quaternion.identity);
        Frames(10);

        Assert.True(Find("Marcador14").activeSelf);
        // Sixteen enemies light markers up to Marcador14. The label reads 3124 m, which is √(2400²
        // + 2000²), the enemy placed with i = 14.
        Assert.Equal("3124 m", Text("Distancia2"));
    }

    [Theory]
    [InlineData(30, 1, 3000, 0)]
    [InlineData(10, 3, 1000, 2)]
    [InlineData(5, 4, 500, 4)]
    public void TheFrameRateSetsTheTierTheFarPlanesAndTheHiddenLayers(int fps, int tier, float far, int hidden)
    {
        Load("Ilha");
        Frames(60);
        Time.captureFramerate = fps;
        // With captureFramerate set, each frame advances game time by 1/fps, so fps × 3 frames are
        // three seconds at that rate.
        Frames(fps * 3);

        Assert.InRange(int.Parse(Text("TextoFPS")), fps, fps + 1);
        Assert.Equal(tier, FPSCounter.quality);
        Assert.Equal(far, Find<Camera>("CameraTower").far);
        Assert.Equal(hidden, Enumerable.Range(0, 4).Count(i => !Find("Detalhes" + i).activeSelf));
        // Detail groups are hidden starting from Detalhes0, so it is active exactly when none are
        // hidden.
        Assert.Equal(hidden == 0, Find("Detalhes0").activeSelf);
    }

    [Fact]
    public void TheKillsLabelReadsKillsOverTheGoal()
    {
        Load("Midway");
        // The kills label shows the kills over the mission's goal of 3.
        Assert.Equal("0/3", Text("TextoKills"));
        KillsCount.enemiesDestroyed = 2;
        Frames(1);
        Assert.Equal("2/3", Text("TextoKills"));
    }
}
