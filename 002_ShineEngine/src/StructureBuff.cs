/*
 * Represents one buff type on a buff manager and records which auras provide it, keyed by the
 * providing structure's key. Auras register and unregister themselves here, and destroy asks every
 * provider to detach it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StructureBuff
{
    public StructureBuffManager buffManager;
    public int servertype;
    public string key => buffManager.key;
    public Dictionary<string, StructureAura> auraProvideList = new Dictionary<string, StructureAura>();

    public StructureBuff(int type, StructureBuffManager manager)
    {
        servertype = type;
        buffManager = manager;
    }

    public void destroy()
    {
        // The providers are copied first so that the dictionary is not being enumerated while
        // removeBuff calls back into the buff manager.
        List<StructureAura> list = new List<StructureAura>();
        foreach (KeyValuePair<string, StructureAura> kv in auraProvideList)
        {
            list.Add(kv.Value);
        }

        for(int i = list.Count-1; i >=0; i--)
        {
            list[i].removeBuff(buffManager);
        }
    }

    public void addAuraToList(StructureAura aura)
    {
        // Keyed by structure, so a second aura from the same structure replaces the first.
        auraProvideList[aura.auraManager.auraManagerModel.structurekey] = aura;
    }

    public void removeParent(StructureAura aura)
    {
        if (auraProvideList.ContainsKey(aura.auraManager.auraManagerModel.structurekey))
        {
            auraProvideList.Remove(aura.auraManager.auraManagerModel.structurekey);
        }
    }

    public void removeAllParent()
    {
        // Enumerates a copy because removeParent deletes from auraProvideList.
        foreach (KeyValuePair<string, StructureAura> kv in new List<KeyValuePair<string, StructureAura>>(auraProvideList))
        {
           removeParent(kv.Value);
        }
    }

    public int getParentNum()
    {
        return auraProvideList.Count;
    }

    public StructureAura getParent(string key)
    {
        if (auraProvideList.ContainsKey(key))
        {
            return auraProvideList[key];
        }
        return null;
    }


}
