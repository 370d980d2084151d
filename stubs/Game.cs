// Stand-in for the game's classes that the plug-in patches.
using System.Collections.Generic;
using UnityEngine;

public class FejdStartup : MonoBehaviour
{
    private GameObject m_newCharacterPanel;

    private void Awake()
    {
        m_newCharacterPanel = new GameObject("NewCharacterPanel");
        var customization = new GameObject("CusomizationPanel");
        customization.transform.SetParent(m_newCharacterPanel.transform);
        new GameObject("SkinPanel").transform.SetParent(customization.transform);
    }

    // The game shows, saves or hides the panel here.
    public void OnCharacterNew()
    {
    }

    public void OnNewCharacterDone()
    {
    }

    public void OnNewCharacterCancel()
    {
    }
}

public class Humanoid : MonoBehaviour
{
    public GameObject[] m_defaultItems = [];
    public List<GameObject> m_items = [];

    public void GiveDefaultItems()
    {
        m_items.AddRange(m_defaultItems);
    }
}
