/*
 * Checks that the world responds to the plane and to time: recycled ground tiles, building setup
 * and culling, rotating and flashing scenery, and ad events. Most checks step a few frames and
 * compare transforms, renderer state or log lines captured in log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The ground, the buildings, the moving scenery and the ads.
public class WorldTests : GameTest
{
    [Fact]
    public void AFarGroundTileJumpsThreeTilesTowardThePlane()
    {
        Fly(1);
        moveairplane.speed = 0;
        Find("Boeing").transform.position = new Vector3(-355.6f, 500, -3300);
        Frames(1);

        // With the plane at z -3300, tile Chao7 is moved to -4300, 1000 ahead of it. Chao3 and
        // Chao4 stay at -2300.
        Assert.Equal(-4300, Find("Chao7").transform.position.z, 0);
        Assert.Equal(-2300, Find("Chao4").transform.position.z, 0);
        Assert.Equal(-2300, Find("Chao3").transform.position.z, 0);
    }

    [Fact]
    public void ABuildingGetsAMaterialAndAHeightAndShowsOnlyNearThePlane()
    {
        Load("Ilha");
        GameObject predio = Find("Predio0");
        float height = predio.transform.localScale.y;
        Assert.InRange(height, 1, 5);
        Assert.Equal((float)System.Math.Round(height), height);
        Assert.StartsWith("Predio", predio.renderer.material.name);
        // The height is a whole number from 1 to 5, and the texture's vertical scale equals it.
        // The renderer is disabled once the building is 5000 units away.
        Assert.Equal(height, predio.renderer.material.GetTextureScale("_MainTex").y);

        Frames(9);
        Assert.True(predio.renderer.enabled);
        predio.transform.position = new Vector3(5000, 0, 0);
        Frames(10);
        Assert.False(predio.renderer.enabled);
    }

    [Fact]
    public void TheSceneryMoves()
    {
        Fly(1);
        float helice = Find("Helice").transform.localEulerAngles.z, torre = Find("Torre").transform.eulerAngles.y;
        Frames(1);
        // Each frame the propeller turns 36° and the tower 3°. The scenery yaws slightly below
        // 360°, and the sun light's x follows the plane's roll component.
        Assert.Equal((helice + 36) % 360, Find("Helice").transform.localEulerAngles.z, 1);
        Assert.Equal((torre + 3) % 360, Find("Torre").transform.eulerAngles.y, 1);
        Assert.InRange(Find("Cenario").transform.eulerAngles.y, 359, 360);
        Assert.Equal(Find("Boeing").transform.localRotation.z, Find("LuzDoSol").transform.localPosition.x);

        float[] flashes = new float[30];
        for (int i = 0; i < 30; i++)
        {
            Frames(1);
            flashes[i] = Find<Light>("Farol").intensity;
        }
        Assert.Equal(6, flashes.Max());
        // Over 30 frames the beacon peaks at intensity 6 and is lit on 4 frames. Exactly one of
        // the nine runway lights is white.
        Assert.Equal(4, flashes.Count(f => f > 0));
        Assert.Equal(1, Enumerable.Range(0, 9).Count(i => Find<Renderer>("Luz" + i).material.color.Equals(Color.white)));
    }

    [Fact]
    public void AdsAreSetUpAtStartAndAnInterstitialShowsOncePerPlay()
    {
        Load("Ilha");
        Frames(2);
        Assert.Contains("Log: receivedAdEvent", log);
        Assert.Contains("Log: interstitialReceivedAdEvent", log);
        Assert.True(AdmobManager.alreadyshow);

        log.Clear();
        Tap("Missao1");
        Tap("Jogar");
        Frames(30);
        // The interstitial is shown once for a play, together with its presenting and dismissing
        // events.
        Assert.Equal(1, log.Count(line => line == "Log: AdMob: displayInterstital"));
        Assert.Contains("Log: interstitialPresentingScreenEvent", log);
        Assert.Contains("Log: interstitialDismissingScreenEvent", log);
    }
}
