/*
 * An EquipItems component equips the items whose IDs it lists from the InvDatabase, warns about an
 * ID the database lacks, and is gone after its first frames.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EquipTests : Play
    {
        [Fact]
        public void ItemsFoundByIdAreEquippedAndAnUnknownIdIsWarnedAbout()
        {
            StringWriter log = new StringWriter();
            // The engine log is captured so the warning can be read, then put back to Null so
            // later output is not kept.
            Engine.Log = log;
            new GameObject("items").AddComponent<InvDatabase>().items.Add(new InvBaseItem { id = 7, name = "Helmet", minItemLevel = 3, maxItemLevel = 5 });
            GameObject knight = new GameObject("knight");
            knight.AddComponent<EquipItems>().itemIDs = new[] { 7, 99 };
            game.Run(0.1f);
            Engine.Log = TextWriter.Null;

            InvEquipment worn = knight.GetComponent<InvEquipment>();
            InvGameItem helmet = worn.Equip(new InvGameItem(7, null));
            Assert.NotNull(helmet);
            // The equipped helmet gets a level within its item's range, 3 to 5.
            Assert.InRange(helmet.itemLevel, 3, 5);
            Assert.Null(worn.Equip(new InvGameItem(99, null)));
            Assert.Contains("warning: Can't resolve the item ID of 99", log.ToString());
            Assert.Null(knight.GetComponent<EquipItems>());
        }
    }
}
