// Plays the part of the game and of the loader, which no machine here has.
using System;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Managers;
using UnityEngine;
using UnityEngine.UI;

var menu = Host.Start();
menu.OnCharacterNew();
var panel = GameObject.Find("CusomizationPanel").transform;
Console.WriteLine("CusomizationPanel: " + string.Join(", ", Enumerable.Range(0, panel.GetChildCount()).Select(i => panel.GetChild(i).name)));

GameObject.Find("ChaosWarriorToggle").GetComponent<Toggle>().isOn = true;
menu.OnNewCharacterDone();
Console.WriteLine("Checkbox after Done: " + (GameObject.Find("ChaosWarriorToggle") != null));

var player = new GameObject("Player").AddComponent<Humanoid>();
player.GiveDefaultItems();
Console.WriteLine("Character given: " + string.Join(", ", player.m_items.Select(item => item.name)));

public static class Host
{
    public static readonly string[] ChaosItems = ["T1ChaosPlateArmor", "T1ChaosPlateHelm", "T1ChaosPlateLegs"];

    // The ChaosArmor plug-in registers its prefabs, the loader starts this plug-in, the game its menu.
    public static FejdStartup Start()
    {
        foreach (var name in ChaosItems)
        {
            PrefabManager.Instance.AddPrefab(new GameObject(name));
        }
        new GameObject("BepInEx").AddComponent(Assembly.Load("ChaosCharacterCreation").GetTypes()
            .Single(t => t.GetCustomAttribute<BepInPlugin>() != null));
        return new GameObject("FejdStartup").AddComponent<FejdStartup>();
    }
}
