/*
 * Drives the cockpit scene through text commands and checks the jobs around the FMC: the flight
 * plan sheet, the audio button, the single background music manager, the scrolling clouds, the
 * turning sun with its light and cloud colour, and the strobe rhythm. xUnit makes a new instance
 * for each test, so every test gets its own scene from the field initializer. "wait" commands move
 * time forward, and the assertions read the scene's components afterwards.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The cockpit jobs around the FMC, played through the Cockpit scene.
/// </summary>
public class CockpitTests
{
    private readonly CockpitScene scene = new CockpitScene();

    [Fact]
    public void FlightPlanSheetShowsTheFlightPlan()
    {
        scene.Run("click FPSHEET");
        Assert.Contains("FLT SVA123  Airbus A320-200", scene.FPSheet.text);
        // Before anything is entered, the sheet shows the FROM/TO and ALTN fields empty.
        Assert.Contains("FROM/TO /  ALTN \n", scene.FPSheet.text);

        // M starts the FMC, OERK/OEJN goes into R1 as FROM/TO, and FL350 goes into L6 on the INIT
        // page. CI 65 and PAX 7 are never entered, so the sheet takes them from values the flight
        // plan already holds.
        foreach (string command in new[] { "key M", "type OERK/OEJN", "click R1", "click INIT", "type FL350", "click L6", "click FPSHEET" })
        {
            scene.Run(command);
        }
        Assert.Contains("FROM/TO OERK/OEJN", scene.FPSheet.text);
        Assert.Contains("CRZ FL350  CI 65", scene.FPSheet.text);
        Assert.Contains("PAX 7", scene.FPSheet.text);
    }

    [Fact]
    public void AudioButtonMutesAndUnmutesTheAmbientSource()
    {
        // Each click reverses the state: muting also disables the source and swaps the icon
        // sprite, and the second click undoes all three.
        scene.Run("click AUDIO");
        Assert.True(scene.Ambient.mute);
        Assert.False(scene.Ambient.enabled);
        Assert.Equal("muted icon", scene.AudioIcon.sprite.name);

        scene.Run("click AUDIO");
        Assert.False(scene.Ambient.mute);
        Assert.True(scene.Ambient.enabled);
        Assert.Equal("default icon", scene.AudioIcon.sprite.name);
    }

    [Fact]
    public void FirstBackgroundMusicManagerStaysAndTheDuplicateIsDestroyed()
    {
        // The static instance belongs to the object named BGM, and no object named BGM duplicate
        // can still be found.
        Assert.Equal("BGM", BGMAudioManager.instance.gameObject.name);
        Assert.NotNull(GameObject.Find("BGM"));
        Assert.Null(GameObject.Find("BGM duplicate"));
    }

    [Fact]
    public void CloudTextureOffsetGrowsWithTime()
    {
        float before = scene.Clouds.material.GetTextureOffset("_MainTex").x;
        scene.Run("wait 1");
        float after = scene.Clouds.material.GetTextureOffset("_MainTex").x;
        // The offset grows by about 2 per second of scene time. The precision argument rounds to
        // one decimal place.
        Assert.Equal(2, after - before, 1);
    }

    [Fact]
    public void SunTurnsAndLightAndCloudColourFollowIt()
    {
        Transform sun = scene.SunLight.transform;
        sun.eulerAngles = new Vector3(30, 0, 0);
        scene.Run("wait 1");
        // From 30 degrees, one second later the sun is at 32, so it turns about 2 degrees per
        // second. Intensity follows 1.5 × sin(32°) ≈ 0.795.
        Assert.Equal(32, sun.eulerAngles.x, 1);
        Assert.Equal(1.5 * System.Math.Sin(32 * System.Math.PI / 180), scene.SunLight.intensity, 2);
        Color high = scene.Clouds.color;

        // At about -90 degrees the sine is near -1, yet the intensity is 0, so below the horizon
        // it does not go negative. The clouds reach grey there, and the colour seen at 32 degrees
        // lies strictly between grey and white.
        sun.eulerAngles = new Vector3(-90, 0, 0);
        scene.Run("wait 0.1");
        Assert.Equal(0, scene.SunLight.intensity, 3);
        Assert.Equal(Color.grey.r, scene.Clouds.color.r, 3);
        Assert.InRange(high.r, Color.grey.r + 0.001f, Color.white.r);

        // At about 90 degrees the clouds reach white in a single short frame.
        sun.eulerAngles = new Vector3(90, 0, 0);
        scene.Run("wait 0.02");
        Assert.Equal(Color.white.r, scene.Clouds.color.r, 2);
    }

    [Fact]
    public void StrobesFlashThreeTimesThenStayDarkForTheInterval()
    {
        // Counts off-to-on edges over 36 frames (about 0.6 s) and expects three flashes, with both
        // strobes in step. A strobe already lit at the start counts as one.
        int flashes = scene.Strobe1.enabled ? 1 : 0;
        bool wasOn = scene.Strobe1.enabled;
        for (int frame = 0; frame < 36; frame++)
        {
            scene.Run("wait 0.0167");
            Assert.Equal(scene.Strobe1.enabled, scene.Strobe2.enabled);
            if (scene.Strobe1.enabled && !wasOn) flashes++;
            wasOn = scene.Strobe1.enabled;
        }
        Assert.Equal(3, flashes);

        // 54 more frames (about 0.9 s) stay dark, and 0.2 s later the strobe is lit again.
        for (int frame = 0; frame < 54; frame++)
        {
            scene.Run("wait 0.0167");
            Assert.False(scene.Strobe1.enabled);
        }
        scene.Run("wait 0.2");
        Assert.True(scene.Strobe1.enabled);
    }
}
