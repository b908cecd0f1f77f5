/*
 * Tracks the buffs on one structure, keeping one StructureBuff per buff type, each fed by one or
 * more auras. addBuff and removeBuff update this table and then notify two sets of listeners:
 * those registered on this manager and those on the aura's own auraManager. Listeners are stored
 * under integer handles returned on registration and handed back to the destroy methods to
 * unregister. setParent must run before key is read, since key reads from the host model.
 */
using System.Collections.Generic;

//建筑的buff管理器
public class StructureBuffManager
{
    /// <summary>
    /// Keyed by aura type; at most one StructureBuff exists per type.
    /// </summary>
    public Dictionary<int, StructureBuff> buffList = new Dictionary<int, StructureBuff>(); //存储Buff的字典
    private Dictionary<int, System.Action<int, StructureAura>> addBuffListener = new Dictionary<int, System.Action<int, StructureAura>>();
    private Dictionary<int, System.Action<int, StructureAura>> removeBuffListener = new Dictionary<int, System.Action<int, StructureAura>>();
    //存储该系统的关键字
    public string key
    {
        get
        {
            // Throws NullReferenceException until setParent has assigned the host model.
            return buffManagerModel.structurekey;
        }
    }

    public StructureModel buffManagerModel;//该系统的宿主
    public void setParent(StructureModel model)
    {
        buffManagerModel = model;
    }
    /// <summary>
    /// 注册加入buff时要执行的函数，现在还都是响应自己直接造成的buff
    /// </summary>
    public int registerAddBuffListener(System.Action<int, StructureAura> func)
    {
        // Add and remove listeners share one counter, so the first registration of either kind
        // returns 1, the next 2, and handles are never reused.
        int index = _getIndex();
        addBuffListener.Add(index, func);
        return index;
    }
    public void destroyAddBuffListener(int key)
    {
        addBuffListener.Remove(key);
    }

    /// <summary>
    /// 注册移除buff时要执行的函数，现在还都是响应自己直接造成的buff
    /// </summary>
    public int registerRemoveBuffListener(System.Action<int, StructureAura> func)
    {
        int index = _getIndex();
        removeBuffListener.Add(index, func);
        return index;
    }
    //释放指定的监听器
    public void destroyRemoveBuffListener(int key)
    {
        removeBuffListener.Remove(key);
    }
    int _index = 0;
    private int _getIndex()
    {
        _index++;
        return _index;
    }
    /// <summary>
    /// 删除自己影响的对象的buff
    /// </summary>
    public void destroy()
    {
        // Copying to a separate list means the loop does not enumerate buffList itself, so
        // buffList can change during each destroy call without breaking iteration.
        List<StructureBuff> list = new List<StructureBuff>();
        foreach (var item in buffList)
        {
            list.Add(item.Value);
        }
        for (int i = list.Count - 1; i >= 0; i--)
        {
            list[i].destroy();
        }
    }

    /// <summary>
    /// 添加一种建筑buff
    /// </summary>
    /// <param name="aura">提供buff的光环</param>
    public void addBuff(StructureAura aura)
    {
        int type = aura.type;
        if (!buffList.ContainsKey(type))
        {
            // Created on the first aura of this type; later auras of the same type are added to
            // the existing buff.
            buffList[type] = new StructureBuff(type, this);
        }
        //同时在自己的buffmanager里面记录一下parent aura的id
        buffList[type].addAuraToList(aura);

        //执行加入buff时挂载的函数，现在还都是响应自己直接造成的buff
        if (addBuffListener != null)
        {
            foreach (KeyValuePair<int, System.Action<int, StructureAura>> item in addBuffListener)
            {
                // This manager's listeners receive the aura, while the aura's manager's listeners
                // below receive this structure's buff for that type.
                item.Value?.Invoke(type, aura);
            }
        }
        //这里要把自己影响的所有建筑的响应一遍，根据目前他影响的建筑进行响应
        foreach (var item in aura.auraManager.addBuffListener)
        {
            item.Value?.Invoke(type, buffList[type]);
        }
    }

    /// <summary>
    /// type是buff的type，parent是aura
    /// </summary>
    public void removeBuff(int type, StructureAura parent)
    {
        if (buffList.ContainsKey(type))
        {
            StructureBuff buff = buffList[type];
            //每次remove都是移除一个计数，只有当这个buff计数减为0时才删除buff
            buff.removeParent(parent);
            // The entry is removed once no parents remain, but the listeners below still run and
            // receive the buff just removed.
            if (buff.getParentNum() <= 0)
            {
                // A type that is not present skips all removal work and notifies no listeners.
                buffList.Remove(type);
            }
            //执行删除buff时挂载的函数，现在还都是响应自己直接造成的buff
            foreach (var item in parent.auraManager.removeBuffListener)
            {
                item.Value?.Invoke(type, buff);
            }
            if (removeBuffListener != null)
            {
                foreach (KeyValuePair<int, System.Action<int, StructureAura>> item in removeBuffListener)
                {
                    item.Value?.Invoke(type, parent);
                }
            }
        }
    }
    //获取buff
    public StructureBuff getBuff(int type)
    {
        if (buffList.ContainsKey(type))
        {
            return buffList[type];
        }
        // Null when no aura of this type currently applies.
        return null;
    }
}
