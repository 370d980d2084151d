using System;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The plug-in's state is static, so all tests share this one class.
public class PluginTests
{
    private static readonly FejdStartup Menu = Host.Start();

    private static void Open(bool tick)
    {
        Menu.OnCharacterNew();
        GameObject.Find("ChaosWarriorToggle").GetComponent<Toggle>().isOn = tick;
    }

    /// <summary>
    /// Each call makes a new Humanoid whose only default item is a Club, so any other result comes
    /// from the patched GiveDefaultItems.
    /// </summary>
    private static string[] GivenItems()
    {
        var humanoid = new GameObject("Humanoid").AddComponent<Humanoid>();
        humanoid.m_defaultItems = [new GameObject("Club")];
        humanoid.GiveDefaultItems();
        return humanoid.m_items.Select(item => item.name).ToArray();
    }

    [Fact]
    public void LoadingPatchesTheFourGameMethods()
    {
        Assert.Equal(["GiveDefaultItems", "OnCharacterNew", "OnNewCharacterCancel", "OnNewCharacterDone"],
            Harmony.GetAllPatchedMethods().Select(m => m.Name).Order());
    }

    [Fact]
    public void OpeningAddsTheLabelledCheckboxToTheCustomizationPanel()
    {
        Menu.OnCharacterNew();
        var toggle = GameObject.Find("CusomizationPanel").transform.Find("ChaosWarriorToggle");
        Menu.OnNewCharacterCancel();
        Assert.Equal("Chaos Warrior", toggle.Find("ChaosWarriorToggleText").gameObject.GetComponent<Text>().text);
    }

    [Fact]
    public void DoneAndCancelEachRemoveTheCheckbox()
    {
        foreach (var close in new Action[] { Menu.OnNewCharacterDone, Menu.OnNewCharacterCancel })
        {
            Menu.OnCharacterNew();
            close();
            Assert.Null(GameObject.Find("ChaosWarriorToggle"));
        }
    }

    [Fact]
    public void TickGivesChaosArmorToOneCharacterAndReopeningClearsIt()
    {
        Open(tick: true);
        Menu.OnNewCharacterDone();
        Assert.Equal(Host.ChaosItems, GivenItems());
        // The second character gets the Club alone, so the armour replaced the defaults for
        // exactly one GiveDefaultItems call.
        Assert.Equal(["Club"], GivenItems());

        // A tick from a cancelled creation does not carry over.
        Open(tick: true);
        Menu.OnNewCharacterCancel();
        Open(tick: false);
        Menu.OnNewCharacterDone();
        Assert.Equal(["Club"], GivenItems());
    }
}
