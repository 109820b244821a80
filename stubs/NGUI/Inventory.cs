// Stand-in for NGUI's example inventory (InvDatabase, InvBaseItem, InvGameItem, InvEquipment) and
// NGUITools.RandomRange, written from the game's calls (EquipItems). Not the library's code.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item definition: its ID, name and the range of levels it can have.</summary>
public class InvBaseItem
{
    public int id;
    public string name;
    public int minItemLevel = 1;
    public int maxItemLevel = 1;
}

/// <summary>
/// A database of item definitions placed in the scene. Every database that has woken (and is not
/// destroyed) is searched by FindByID.
/// </summary>
public class InvDatabase : MonoBehaviour
{
    public List<InvBaseItem> items = new List<InvBaseItem>();

    private static readonly List<InvDatabase> loaded = new List<InvDatabase>();

    void Awake()
    {
        if (!loaded.Contains(this)) loaded.Add(this);
    }

    /// <summary>The first item with this ID in the loaded databases, or null.</summary>
    public static InvBaseItem FindByID(int id)
    {
        loaded.RemoveAll(db => !db);
        foreach (InvDatabase db in loaded)
        {
            if (db.items == null) continue;
            foreach (InvBaseItem item in db.items)
                if (item != null && item.id == id) return item;
        }
        return null;
    }
}

/// <summary>An item instance made from a definition, with its own quality and level.</summary>
public class InvGameItem
{
    public enum Quality
    {
        Grade0, Grade1, Grade2, Grade3, Grade4, Grade5,
        Grade6, Grade7, Grade8, Grade9, Grade10, Grade11,
    }

    public Quality quality;
    public int itemLevel = 1;

    internal readonly int id;

    public InvGameItem(int id, InvBaseItem item)
    {
        this.id = id;
    }
}

/// <summary>
/// The items a character wears: one per item ID, so equipping an item with an ID already worn
/// replaces the worn one.
/// </summary>
public class InvEquipment : MonoBehaviour
{
    private readonly List<InvGameItem> equipped = new List<InvGameItem>();

    /// <summary>Equips the item and returns the item it replaced, or null.</summary>
    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null) return null;
        for (int i = 0; i < equipped.Count; i++)
        {
            if (equipped[i].id == item.id)
            {
                InvGameItem replaced = equipped[i];
                equipped[i] = item;
                return replaced;
            }
        }
        equipped.Add(item);
        return null;
    }
}

public static class NGUITools
{
    /// <summary>A random int from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        if (min >= max) return min;
        return Random.Range(min, max + 1);
    }
}
