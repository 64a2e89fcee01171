/*
 * Exercises DeviceConfiguration with no device. The tests cover saving to XML and loading it back
 * under a culture that writes decimal commas, the way ids are handed out for tags, contacts,
 * messages and map items, the contact limit, the cleanup when a contact or tag is removed, and
 * checking and printing user expressions. NewTag gives a tag with only a name and empty units.
 * Expr gives an expression at register 30100 whose slots are filled from the start.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;
using GalroRa.WRTUDevice.Constants;
using Xunit;

namespace WRTU.Tests
{
    public class DeviceConfigurationTests
    {
        private static TagConfig NewTag(string name)
        {
            return new TagConfig { Name = name, Units1 = "", Units2 = "" };
        }

        private static UserDefinedExpression Expr(params short[] slots)
        {
            var e = new UserDefinedExpression { RegAddress = 30100 };
            // Slots after those passed keep their default. CopyTo throws if more slots are passed
            // than Expression holds.
            slots.CopyTo(e.Expression, 0);
            return e;
        }

        [Fact]
        public void FileRoundTripKeepsEverythingUnderAGermanLocale()
        {
            var cfg = new DeviceConfiguration();
            cfg.DeviceInfo.Name = "Station 7";
            cfg.Features = new FirmwareFeatures(0x105);
            var contact = new ContactInfo { FirstName = "Ann", LastName = "Lee", Title = "", Phone1 = "+100", Phone2 = "", Email1 = "ann@example.org", Email2 = "" };
            cfg.AddContact(contact);
            var msg = new MessageInfo { Text = "Level high" };
            cfg.AddMessage(msg);
            var level = new TagConfig { Name = "Level", Units1 = "m", Units2 = "", a = 0.5f, b = -1.25f };
            level.ScalingInfo.IsEnabled = true;
            level.ScalingInfo.ZeroScaleOutput = 0.5f;
            level.AlarmCfg.Type = (byte)AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
            level.AlarmCfg.High = 10.5f;
            level.AlarmCfg.HighEnabled = 1;
            level.AlarmCfg.Contacts[AlarmCondition.WRTU_ALARM_HI] = new List<int> { contact.Id };
            level.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_HI] = msg.Id;
            cfg.AddTag(level);
            cfg.AddTag(new TagConfig { Name = "Flow", Type = 6, Units1 = "l/s", Units2 = "", mbRtu = 3, mbRegister = 40010, mbValueByteOrder = ByteOrder.WordSwap });
            var mode = NewTag("Mode");
            mode.AlarmCfg.Type = (byte)AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE;
            mode.AlarmCfg.AlarmValuesList = "7";
            // The second assignment must replace the first, not add to it: the file keeps "2,5",
            // not "7,2,5".
            mode.AlarmCfg.AlarmValuesList = "2,5";
            cfg.AddTag(mode);
            cfg.AddVMapItem(new VMapItem { TagId = mode.Id, Value = 2, Text = "Auto" });
            cfg.AddBitMapItem(new BitMapItem { TagId = mode.Id, Position = 1, Value0 = "Off", Value1 = "On" });
            // The first slot holds the level tag's id, cast to short.
            cfg.AddUserExpression(Expr((short)level.Id, 3, 2));

            string path = Path.GetTempFileName();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under de-DE a culture-dependent format would write 0.5 as "0,5". The <A>0.5</A>
                // check below shows that SaveToFile writes numbers the same way in every culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                cfg.SaveToFile(path, "1.0");
                var loaded = new DeviceConfiguration();
                loaded.LoadFromFile(path);

                Assert.Contains("<A>0.5</A>", File.ReadAllText(path));
                // Comparing the two saved strings covers every section of the configuration at
                // once.
                Assert.Equal(cfg.SaveToString("1.0"), loaded.SaveToString("1.0"));
                Assert.Equal(10.5f, loaded.GetTagConfigByTagId(level.Id).AlarmCfg.High);
                Assert.Equal("2,5", loaded.GetTagConfigByTagId(mode.Id).AlarmCfg.AlarmValuesList);
            }
            finally
            {
                // Restoring the culture in finally keeps de-DE from carrying over to later tests
                // on this thread.
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(path);
            }
        }

        [Fact]
        public void IdsAreNotReusedAfterRemovalAndContinueAfterLoading()
        {
            var cfg = new DeviceConfiguration();
            cfg.AddTag(NewTag("a"));
            cfg.AddTag(NewTag("b"));
            // Tag ids come from a counter, not from the item count: with tags 1 and 2 added and 2
            // removed, the next tag still gets 3.
            cfg.RemoveTag(2);
            var c = NewTag("c");
            cfg.AddTag(c);
            Assert.Equal(3, c.Id);

            cfg.AddContact(new ContactInfo { FirstName = "x", LastName = "" });
            // RemoveAllContacts empties the list but leaves the counter, so the next contact gets
            // 2 and not 1.
            cfg.RemoveAllContacts();
            cfg.AddMessage(new MessageInfo { Text = "m" });
            cfg.AddVMapItem(new VMapItem { TagId = 1, Text = "v" });
            cfg.AddBitMapItem(new BitMapItem { TagId = 1, Value0 = "0", Value1 = "1" });
            cfg.AddBitMapItem(new BitMapItem { TagId = 1, Position = 1, Value0 = "0", Value1 = "1" });
            var second = new ContactInfo { FirstName = "y", LastName = "" };
            cfg.AddContact(second);
            Assert.Equal(2, second.Id);
            // Items equal but for their Id are one item to the comparer.
            var bit = new BitMapItem { TagId = 1, Position = 1, Value0 = "0", Value1 = "1" };
            // bit serves as both an element and the IEqualityComparer. Its Id differs from the
            // stored item's, yet the set keeps only one of them.
            Assert.Single(new HashSet<BitMapItem>(new[] { bit, cfg.BitMapItems[1] }, bit));

            var loaded = new DeviceConfiguration();
            loaded.LoadFromString(cfg.SaveToString("1.0"));
            // After loading, each next id is one past the highest id in the file. Tags 1 and 3
            // give 4, contacts up to 2 give 3, one message and one value-map item each give 2, and
            // two bit-map items give 3.
            Assert.Equal(4, loaded.GetNextTagId());
            Assert.Equal(3, loaded.GetNextContactId());
            Assert.Equal(2, loaded.GetNextMessageId());
            Assert.Equal(2, loaded.GetNextVMapId());
            Assert.Equal(3, loaded.GetNextBitMapId());
        }

        [Fact]
        public void ContactsStopAtTheDeviceLimit()
        {
            var cfg = new DeviceConfiguration();
            // Filling up to Limits.WRTU_CONTACTS_COUNT succeeds. One more contact throws a plain
            // Exception, and the list stays at the limit.
            for (int i = 0; i < Limits.WRTU_CONTACTS_COUNT; i++)
                cfg.AddContact(new ContactInfo { FirstName = "c" + i, LastName = "" });

            var ex = Assert.Throws<System.Exception>(() => cfg.AddContact(new ContactInfo { FirstName = "over", LastName = "" }));
            Assert.Equal("No more space for new contacts.", ex.Message);
            Assert.Equal(Limits.WRTU_CONTACTS_COUNT, cfg.Contacts.Count);
        }

        [Fact]
        public void RemovingAContactOrTagClearsWhatRefersToIt()
        {
            var cfg = new DeviceConfiguration();
            cfg.AddContact(new ContactInfo { FirstName = "a", LastName = "" });
            cfg.AddContact(new ContactInfo { FirstName = "b", LastName = "" });
            var used = new MessageInfo { Text = "used" };
            var other = new MessageInfo { Text = "other" };
            cfg.AddMessage(used);
            cfg.AddMessage(other);
            var tag = NewTag("t");
            tag.AlarmCfg.Contacts[AlarmCondition.WRTU_ALARM_HI] = new List<int> { 1, 2 };
            tag.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_HI] = used.Id;
            cfg.AddTag(tag);
            // The copy constructor gives the copy its own contact lists, as the assert after
            // RemoveContact shows: the copy still holds 1 and 2.
            var copy = new TagConfig(tag);

            // Removing contact 1 takes it out of the alarm contact lists of the tags in the
            // configuration, so the tag keeps only 2.
            cfg.RemoveContact(1);
            Assert.Equal(new List<int> { 2 }, tag.AlarmCfg.Contacts[AlarmCondition.WRTU_ALARM_HI]);
            Assert.Equal(new List<int> { 1, 2 }, copy.AlarmCfg.Contacts[AlarmCondition.WRTU_ALARM_HI]);
            Assert.Single(cfg.RelatedTagsForContact(2));
            Assert.Empty(cfg.RelatedTagsForContact(1));

            // Removing the tag also removes the message it used, while the message that no tag
            // used stays.
            cfg.RemoveTag(tag.Id);
            Assert.Empty(cfg.Tags);
            Assert.Equal(new[] { other }, cfg.Messages);
        }

        [Fact]
        public void UserExpressionsAreValidatedAndWritten()
        {
            var cfg = new DeviceConfiguration();
            cfg.AddTag(NewTag("A"));
            cfg.AddTag(NewTag("B"));

            // With tag A as id 1 and B as id 2, slots 1,4,2 read as operand, operator, operand,
            // giving [A] / [B]. In 1,2,9, code 2 prints as [OR] and the absent tag 9 as [MISS
            // TAG:9].
            Assert.True(cfg.IsUserExpressionValid(Expr(1, 4, 2)));
            Assert.Equal("[A] / [B]", cfg.UserExpressionToString(Expr(1, 4, 2)));
            Assert.Equal("[A] [OR] [MISS TAG:9]", cfg.UserExpressionToString(Expr(1, 2, 9)));
            // The following are rejected: an operand and operator with nothing after them,
            // operator code 5, a reference to the absent tag 9, and no slots at all.
            Assert.False(cfg.IsUserExpressionValid(Expr(1, 3)));
            Assert.False(cfg.IsUserExpressionValid(Expr(1, 5, 2)));
            Assert.False(cfg.IsUserExpressionValid(Expr(1, 1, 9)));
            Assert.False(cfg.IsUserExpressionValid(Expr()));
        }
    }
}
