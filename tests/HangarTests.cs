/*
 * Drives the hangar screen with SendMessage presses, leaves for Main, then rereads the prefs file
 * to see what was saved. With 100 cores, ship 1 is bought for 30 and then sits in all three slots.
 * With no cores, buying ship 7 opens a popup, and leaving keeps ship 0 with 7 still locked.
 */
using UnityEngine;
using Xunit;

public class HangarTests : GameTest
{
    [Fact]
    public void ABoughtShipIsChosenForAllThreeSlots()
    {
        // Cores are stored before the scene loads, so the screen's count starts at 100.
        PPAccess.GetInstance().AddCores(100);
        PPAccess.GetInstance().Store();
        Load("Hangar");
        var screen = Find<HangerScreen>();
        Assert.Equal("100", screen.CoresText.text);
        Assert.Equal("Basic", screen.shipLocation.sprite.name);

        Press("HangerScreen", "PickShip", 1);
        Assert.Equal("Jet", screen.shipLocation.sprite.name);
        Assert.Equal(new[] { 0.25f, 0.9f, 0.3f, 1 / 3f }, new[] { screen.WeightBar.value, screen.SpeedBar.value, screen.CapacityBar.value, screen.RegenBar.value });
        Assert.True(screen.BuyButton.activeSelf);
        Assert.Equal("Cost - 30", screen.CostText.text);
        Assert.False(Named("Ship 2").GetComponent<HangerShipButton>().Select.activeSelf);

        Press("HangerScreen", "Buy");
        Assert.Equal("70", screen.CoresText.text);
        Assert.False(screen.BuyButton.activeSelf);
        // The select mark on Ship 2 is off before the buy and is checked again only after
        // ResetBuyButtons runs.
        Press("HangerScreen", "ResetBuyButtons");
        Assert.True(Named("Ship 2").GetComponent<HangerShipButton>().Select.activeSelf);

        Press("HangerScreen", "OK");
        Frames(1);
        Assert.Equal("Main", Host.Scene);
        // Rereading the file means these checks see only what leaving the hangar stored.
        ReloadPrefs();
        for (int slot = 1; slot <= 3; slot++)
            Assert.Equal((1, 1), (PPAccess.GetInstance().GetShip(slot).ShipType, PPAccess.GetInstance().GetShip(slot).WeaponType));
        Assert.Equal(70, PPAccess.GetInstance().GetCores());
    }

    [Fact]
    public void TooFewCoresOpenThePopupAndALockedPickKeepsTheShip()
    {
        Load("Hangar");
        var screen = Find<HangerScreen>();
        Press("HangerScreen", "PickShip", 7);
        Press("HangerScreen", "Buy");
        Assert.True(screen.Popup2.activeSelf);
        // The failed buy leaves the count at 0.
        Assert.Equal("0", screen.CoresText.text);
        Press("HangerScreen", "Cancel");
        Assert.False(screen.Popup2.activeSelf);

        // Escape leads to Main just as OK does.
        Host.Key(KeyCode.Escape);
        Frames(1);
        Assert.Equal("Main", Host.Scene);
        ReloadPrefs();
        Assert.Equal(0, PPAccess.GetInstance().GetShip(1).ShipType);
        Assert.False(PPAccess.GetInstance().GetUnlockedShip(7));
    }
}
