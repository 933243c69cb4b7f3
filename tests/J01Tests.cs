using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class J01Tests
{
    [Fact]
    public void J01_MenuScreensFollowTheState()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        UIManager ui;
        GameObject main, setting, exit;
        using (Host.Building())
        {
            new GameObject("IntegrationManager").AddComponent<Zalrotro.IntegrationManager>();
            ui = new GameObject("UIManager").AddComponent<UIManager>();
            ui.MainMenuScreen = main = new GameObject("Main");
            ui.SettingScreen = setting = new GameObject("Setting");
            ui.ExitScreen = exit = new GameObject("Exit");
            ui.PlayerSelectionScreen = new GameObject("Selection");
            ui.rateUsPopUp = new GameObject("Rate");
            ui.moreGamePopUp = new GameObject("More");
            ui.LoadingBar = new GameObject("Loading");
            ui.totalCash = new GameObject("Cash").AddComponent<Text>();
            setting.SetActive(false);
            exit.SetActive(false);
        }
        PlayerPrefs.SetInt("TotalCash", 70);
        ui.openMenu("Setting");
        Host.Frame();
        Assert.True(setting.activeSelf);
        Assert.False(main.activeSelf);
        Assert.Equal("$70", ui.totalCash.text);
        ui.backBtnClick();
        Host.Frame();
        Assert.True(main.activeSelf);
        Assert.False(setting.activeSelf);
        ui.backBtnClick();
        Host.Frame();
        Assert.True(exit.activeSelf);
        ui.exitNoBtnClick();
        Host.Frame();
        Assert.False(exit.activeSelf);
        Assert.True(main.activeSelf);
    }
}
