// Stand-in for BepInEx, the plug-in loader: the plug-in base class and the attributes it reads.
using System;

namespace BepInEx;

public class BaseUnityPlugin : UnityEngine.MonoBehaviour;

public class BepInPlugin(string guid, string name, string version) : Attribute;

public class BepInDependency(string guid, BepInDependency.DependencyFlags flags) : Attribute
{
    public enum DependencyFlags
    {
        HardDependency = 1
    }
}
