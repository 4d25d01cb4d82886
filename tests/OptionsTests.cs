/*
 * Checks the start-up defaults, the delete-all confirmation and the handling of a missing sound.
 * Each fact calls Boot, then loads a scene or steps frames, and checks PlayerPrefs, the scene and
 * the log.
 */
using UnityEngine;
using Xunit;
using static G;

/// <summary>Defaults on start-up, the delete-all panel and sounds.</summary>
public class OptionsTests
{
    [Fact]
    public void DefaultValuesWriteOnlyOnTheFirstStart()
    {
        Boot();
        PlayerPrefs.SetFloat("fireRate", 0.3f);
        PlayerLoop.Reset();
        Load(0);
        // The value written before Load(0) must still be there afterwards, so scene 0 may not
        // overwrite an existing fireRate.
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("fireRate"));
        Assert.Equal(0, PlayerPrefs.GetInt("newbie"));
    }

    [Fact]
    public void DeleteAllKeepsTheDataWithoutAYes()
    {
        Boot();
        Load(4);
        Step();
        Click("DeleteAllBtn");
        Click("NoBtn");
        Assert.Null(Find("DeleteAllPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Profile"));
    }

    [Fact]
    public void MissingSoundOnlyWarns()
    {
        Boot();
        Step();
        Get<AudioManager>().Play("Nope");
        Get<AudioManager>().PlayOnShot("Nope");
        // Splitting on the message gives one more piece than there are matches, so minus one
        // counts the warnings: one from Play and one from PlayOnShot.
        Assert.Equal(2, Log.ToString().Split("Warning: Sound: Nope").Length - 1);
    }
}
