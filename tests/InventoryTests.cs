/*
 * Runs the inventory example scene and checks starting equipment, random equipping, slot swapping
 * and attached models. Equipment is read from "Personagem". Attached lists the direct children of
 * an attach point, so a model on a deeper child does not count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// NGUI's inventory examples.
public class InventoryTests : GameTest
{
    /// <summary>
    /// These are the three equipment slots that the random-item test snapshots before and after a
    /// tap.
    /// </summary>
    static readonly InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head };

    static InvEquipment Equipment { get { return Find<InvEquipment>("Personagem"); } }

    static GameObject[] Attached(string point)
    {
        return Scene.objects.Where(go => go.transform.parent == Find(point).transform).ToArray();
    }

    [Fact]
    public void TheListedItemsAreEquippedAtStartAndAnUnknownIdIsWarnedAbout()
    {
        Load("Inventory");
        InvGameItem sword = Equipment.GetItem(InvBaseItem.Slot.Weapon);
        Assert.Equal(1, sword.baseItem.id);
        Assert.Equal(2, Equipment.GetItem(InvBaseItem.Slot.Shield).baseItem.id);
        Assert.Null(Equipment.GetItem(InvBaseItem.Slot.Head));
        // The randomised quality falls between 0 and 11 and the level between 1 and 10.
        Assert.InRange((int)sword.quality, 0, 11);
        Assert.InRange(sword.itemLevel, 1, 10);
        // The EquipItems component is gone after start, as the null check shows. A fresh one given
        // id 99 only logs a warning.
        Assert.Null(Find("Personagem").GetComponent<EquipItems>());

        Find("Personagem").AddComponent<EquipItems>().itemIDs = new[] { 99 };
        Frames(1);
        Assert.Contains("Warning: Can't resolve the item ID of 99", log);
    }

    [Fact]
    public void AClickEquipsARandomItemOfTheFirstDatabase()
    {
        Load("Inventory");
        InvGameItem[] before = slots.Select(Equipment.GetItem).ToArray();
        Tap("BotaoAleatorio");
        // The tap changes exactly one slot. The new item's id equals the index of its base item in
        // the "Itens" database.
        InvGameItem[] changed = slots.Select(Equipment.GetItem).Where(item => !before.Contains(item)).ToArray();

        InvGameItem equipped = Assert.Single(changed);
        Assert.Equal(Find<InvDatabase>("Itens").items.IndexOf(equipped.baseItem), equipped.id);
    }

    [Fact]
    public void ASlotShowsItsItemAndAClickSwapsItWithTheCarriedOne()
    {
        Load("Inventory");
        Frames(1);
        InvGameItem sword = Equipment.GetItem(InvBaseItem.Slot.Weapon);
        Assert.Equal(sword.name, Text("TextoSlotArma"));

        Tap("SlotArma");
        // Tapping the weapon slot picks the sword up as the carried item and leaves the slot and
        // its label empty. Tapping the backpack slot drops it at index 0.
        Assert.Same(sword, UIItemSlot.carriedItem);
        Assert.Null(Equipment.GetItem(InvBaseItem.Slot.Weapon));
        Assert.Equal("", Text("TextoSlotArma"));

        Tap("SlotMochila");
        Assert.Null(UIItemSlot.carriedItem);
        Assert.Same(sword, Find<UIItemStorage>("Mochila").GetItem(0));
        Assert.Equal(sword.name, Text("TextoSlotMochila"));
    }

    [Fact]
    public void EquippingPutsACopyOfTheModelOnTheMatchingPointOnce()
    {
        Load("Inventory");
        Frames(1);
        GameObject sword = Assert.Single(Attached("Mao"));
        Assert.Equal("ModeloEspada(Clone)", sword.name);
        Assert.Equal(Find("Mao").transform.position, sword.transform.position);
        Assert.Equal("ModeloEscudo(Clone)", Assert.Single(Attached("Braco")).name);
        Assert.Empty(Attached("Cabeca"));

        Equipment.Equip(new InvGameItem(1, Find<InvDatabase>("Itens").items[0]));
        Frames(1);
        // Equipping another instance of the same base item keeps the existing model, so only one
        // copy stays at "Mao".
        Assert.Same(sword, Assert.Single(Attached("Mao")));
    }
}
