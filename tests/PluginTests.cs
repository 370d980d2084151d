using System;
using System.Linq;
using System.Reflection;
using BepInEx;
using HarmonyLib;
using Jotunn.Managers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The plug-in's state is static: all tests stay in this one class, which runs them one at a time.
public class PluginTests
{
    private static readonly string[] ChaosItems = ["T1ChaosPlateArmor", "T1ChaosPlateHelm", "T1ChaosPlateLegs"];
    private static readonly FejdStartup Menu;

    static PluginTests()
    {
        // As ChaosArmor registers its prefabs and the loader starts this plug-in.
        foreach (var name in ChaosItems)
        {
            PrefabManager.Instance.AddPrefab(new GameObject(name));
        }
        new GameObject("BepInEx").AddComponent(Assembly.Load("ChaosCharacterCreation").GetTypes()
            .Single(t => t.GetCustomAttribute<BepInPlugin>() != null));
        Menu = new GameObject("FejdStartup").AddComponent<FejdStartup>();
    }

    private static void Open(bool tick)
    {
        Menu.OnCharacterNew();
        GameObject.Find("ChaosWarriorToggle").GetComponent<Toggle>().isOn = tick;
    }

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
        Assert.NotNull(toggle.gameObject.GetComponent<Toggle>());
        Assert.Equal("Chaos Warrior", toggle.Find("ChaosWarriorToggleText").gameObject.GetComponent<Text>().text);
    }

    [Fact]
    public void DoneAndCancelEachRemoveTheCheckboxAndLabel()
    {
        foreach (var close in new Action[] { Menu.OnNewCharacterDone, Menu.OnNewCharacterCancel })
        {
            Menu.OnCharacterNew();
            close();
            Assert.Null(GameObject.Find("ChaosWarriorToggle"));
            Assert.Null(GameObject.Find("ChaosWarriorToggleText"));
        }
    }

    [Fact]
    public void TickedCharacterStartsInChaosArmorAndReopeningClearsTheTick()
    {
        Open(tick: true);
        Menu.OnNewCharacterDone();
        Assert.Equal(ChaosItems, GivenItems());

        // A tick from a cancelled creation does not carry over.
        Open(tick: true);
        Menu.OnNewCharacterCancel();
        Open(tick: false);
        Menu.OnNewCharacterDone();
        Assert.Equal(["Club"], GivenItems());
    }
}
