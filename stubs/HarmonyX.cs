// Stand-in for HarmonyX's Harmony.CreateAndPatchAll, which Lib.Harmony lacks; Lib.Harmony patches.
using System.Reflection;

namespace HarmonyLib;

public static class HarmonyX
{
    extension(Harmony)
    {
        public static Harmony CreateAndPatchAll(Assembly assembly)
        {
            var harmony = new Harmony(assembly.GetName().Name);
            harmony.PatchAll(assembly);
            return harmony;
        }
    }
}
