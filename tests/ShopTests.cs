/*
 * Tests the upgrade screen, scene 3, which Shop loads after Boot with a given cash balance. Facts
 * check that unaffordable buttons are disabled and ignore clicks, and that repeated upgrades spend
 * cash until the labels read Max. Others check that the weapon preview fires and turns, that View
 * shows the preview camera's texture, and that MotherLucker leaves once weapon 8 is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static G;

/// <summary>The upgrade screen's rules.</summary>
public class ShopTests
{
    static void Shop(int cash)
    {
        Boot();
        // Cash is stored before Load(3), so the screen already has it when it opens.
        PlayerPrefs.SetInt("cash", cash);
        Load(3);
    }

    [Fact]
    public void WhatCashDoesNotCoverIsNotBought()
    {
        Shop(5);
        Button upgrade = Find("Upgrade1").GetComponent<Button>();
        Assert.False(upgrade.interactable);
        Assert.False(Find("Unlock1").GetComponent<Button>().interactable);
        // Invoking onClick directly bypasses interactable, so the handler itself must refuse:
        // cash, lvl1 and fireRate stay at 5, 0 and 0.5.
        upgrade.onClick.Invoke();
        Assert.Equal(5, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("lvl1"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("fireRate"));
    }

    [Fact]
    public void UpgradePricesRiseUpToMax()
    {
        Shop(1000);
        for (int i = 0; i < 4; i++)
        {
            Click("Upgrade2");
            Step();
        }
        // Four upgrades from 1000 leave 850, so together they cost 150; shield reaches 4, and the
        // button and next-level labels both read Max.
        Assert.Equal(850, PlayerPrefs.GetInt("cash"));
        Assert.Equal(4, PlayerPrefs.GetInt("shield"));
        Assert.Equal("Max", Txt("Upgrade2Btn"));
        Assert.Equal("Max", Txt("Upgrade2Next"));
        Assert.False(Find("Upgrade2").GetComponent<Button>().interactable);
    }

    [Fact]
    public void PreviewShipFiresTheChosenWeaponAndTurnsWhileHeld()
    {
        Boot();
        PlayerPrefs.SetInt("lockWeapon1", 0);
        Load(3);
        Step();
        Click("WeaponShow1");
        Run(1.2f);
        float[] xs = System.Array.ConvertAll(Object.FindObjectsOfType(typeof(Bullet)), b => ((Bullet)b).transform.position.x);
        // The previewed weapon must fire paired bullets at x -0.4 and 0.4.
        Assert.Contains(-0.4f, xs);
        Assert.Contains(0.4f, xs);
        // Holding RotateLeft for half a second must tip the preview's up vector toward negative x.
        Find("RotateLeft").SendMessage("OnPointerDown");
        Run(0.5f);
        Find("RotateLeft").SendMessage("OnPointerUp");
        Assert.True(Find("ShipPreview").transform.up.x < -0.01f);
    }

    [Fact]
    public void ViewShowsThePreviewCamerasPicture()
    {
        Shop(0);
        Texture picture = Find("View").GetComponent<RawImage>().texture;
        Assert.NotNull(picture);
        Assert.Same(Find("UpgradeCamera").GetComponent<Camera>().targetTexture, picture);
    }

    [Fact]
    public void MotherLuckerGoesOnlyOnceWeapon8IsUnlocked()
    {
        Shop(0);
        Assert.NotNull(Find("MotherLucker"));
        // Unlocking weapon 8 and reloading scene 3 must remove MotherLucker.
        PlayerPrefs.SetInt("lockWeapon8", 0);
        Load(3);
        Step();
        Assert.Null(Find("MotherLucker"));
    }
}
