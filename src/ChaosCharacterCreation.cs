/*
 * Adds a "Chaos Warrior" tick box to the game's new-character panel and, when it is ticked, swaps
 * the starting items for three chaos plate armor prefabs. Harmony patches hook into the game:
 * opening the panel builds the toggle and clears the static PatchUI.isChaos flag, and the toggle's
 * listener writes its state into that flag. When default items are next handed out, the flag is
 * read and cleared. Finishing or cancelling creation destroys the toggle objects by name.
 */
using BepInEx;
using Jotunn.Utils;
using System;
using HarmonyLib;
using System.Linq;
using Jotunn.Managers;
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;
using Object = UnityEngine.Object;

namespace ChaosCharacterCreation
{
    // This is needed to ensure load order and that the depending mod is installed, it has no other use
    [BepInDependency("RalteVex4902761.ChaosArmor", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin(ModGuid, ModName, ModVer)]
    // Network compatibility is mostly used for multiplayer, stops connection if mod versions aren't the same
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    internal class ChaosCharacterCreation : BaseUnityPlugin
    {
        private const string ModGuid = "RalteVex4902761.ChaosCharacterCreation";
        private const string ModName = "ChaosCharacterCreation";
        private const string ModVer = "0.0.1";

        void Awake()
        {
            // CreateAndPatchAll applies every [HarmonyPatch] class in this assembly, so none of
            // the patches below run until this is called at plugin load.
            Harmony.CreateAndPatchAll(Assembly.GetExecutingAssembly());
        }
    }

    [HarmonyPatch(typeof(FejdStartup), nameof(FejdStartup.OnCharacterNew))]
    internal class PatchUI
    {
        /// <summary>
        /// Static so the choice outlives the creation screen and is still set when GiveDefaultItems
        /// runs for the new character.
        /// </summary>
        public static bool isChaos = false;
        static void Postfix(ref GameObject ___m_newCharacterPanel)
        {
            // Each opening of the panel starts with the flag cleared.
            isChaos = false;
            Transform character_panel = ___m_newCharacterPanel.transform.Find("CusomizationPanel");
            Transform skin_panel = character_panel.transform.Find("SkinPanel");
            // Logs every child name of the customization panel.
            int children = character_panel.transform.GetChildCount();
            for (int i = 0; i < children; i++) {
                Jotunn.Logger.LogInfo("character panel child: " + character_panel.transform.GetChild(i)?.name);
            }

            // Makes a 40x40 toggle under the customization panel; Translate then shifts it by (12,
            // 5) in world space.
            GameObject chaosToggle = Jotunn.Managers.GUIManager.Instance.CreateToggle(character_panel.transform, Vector2.zero, 40, 40);
            chaosToggle.name = "ChaosWarriorToggle";
            chaosToggle.transform.Translate(new Vector2(12.0f,5.0f));

            // Parented to the toggle and centred 230 units to its right, so the label moves with
            // it.
            GameObject chaosToggleText = Jotunn.Managers.GUIManager.Instance.CreateText(
                text: "Chaos Warrior",
                parent: chaosToggle.transform,
                anchorMin: new Vector2(0.5f, 0.5f),
                anchorMax: new Vector2(0.5f, 0.5f),
                position: new Vector2(230.0f, 5.0f),
                font: Jotunn.Managers.GUIManager.Instance.AveriaSerifBold,
                fontSize: 18,
                color: Jotunn.Managers.GUIManager.Instance.ValheimOrange,
                outline: true,
                outlineColor: Color.black,
                width: 400f,
                height: 30f,
                addContentSizeFitter: false);
            chaosToggleText.name = "ChaosWarriorToggleText";

            var chaosToggleComponent = chaosToggle.GetComponent<Toggle>();
            // Each click copies the new checked state into isChaos.
            chaosToggleComponent.onValueChanged.AddListener(OnCheckboxToggle);
        }

        private static void OnCheckboxToggle(bool isChecked) {
            isChaos = isChecked;
        }
    }

    [HarmonyPatch(typeof(FejdStartup), nameof(FejdStartup.OnNewCharacterDone))]
    internal class ResetUIDone
    {
        static void Prefix()
        {
            // GameObject.Find matches by name among active objects, so this relies on the names
            // set in PatchUI.
            GameObject chaosToggle = GameObject.Find("ChaosWarriorToggle");
            if (chaosToggle != null) {
                UnityEngine.Object.Destroy(chaosToggle);
            }

            GameObject chaosToggleText = GameObject.Find("ChaosWarriorToggleText");
            if (chaosToggleText != null) {
                UnityEngine.Object.Destroy(chaosToggleText);
            }

        }

    }
    [HarmonyPatch(typeof(FejdStartup), nameof(FejdStartup.OnNewCharacterCancel))]
    internal class ResetUICancel
    {
        static void Prefix()
        {
            // Removing the toggle on cancel means the next OnCharacterNew builds one fresh toggle
            // instead of adding a second.
            GameObject chaosToggle = GameObject.Find("ChaosWarriorToggle");
            if (chaosToggle != null) {
                UnityEngine.Object.Destroy(chaosToggle);
            }

            GameObject chaosToggleText = GameObject.Find("ChaosWarriorToggleText");
            if (chaosToggleText != null) {
                UnityEngine.Object.Destroy(chaosToggleText);
            }

        }
    }
    [HarmonyPatch(typeof(Humanoid), nameof(Humanoid.GiveDefaultItems))]
    internal class PatchHumanoidDefaultItems
    {
        // Prefix method
        static void Prefix(ref GameObject[] ___m_defaultItems)
        {
            Jotunn.Logger.LogInfo("Humanoid GiveDefaultItems");
            // The tick is for the one character it was made for: giving its items uses it up.
            if (PatchUI.isChaos) {
                PatchUI.isChaos = false;
                //Add chaos armor to starting equipment
                ___m_defaultItems = new GameObject[] {
                    PrefabManager.Instance.GetPrefab("T1ChaosPlateArmor"),
                    PrefabManager.Instance.GetPrefab("T1ChaosPlateHelm"),
                    PrefabManager.Instance.GetPrefab("T1ChaosPlateLegs")
                };
            }
            // Logs the name of each item that will be given.
            string stringToPrint = string.Join(", ", ___m_defaultItems.Select(item => item.name));
            Jotunn.Logger.LogInfo("default items: " + stringToPrint);
        }
    }
}
