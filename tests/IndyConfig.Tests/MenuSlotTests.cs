/*
 * Builds a Menu tab whose slot 0 is set to A1 minus F2 with icon 4. It then calls the first slot
 * page's private handlers and reads its private controls through reflection. The handlers get a
 * sender and DragEventArgs built here, so the tests check what SlotsList holds after each step
 * without mouse input.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using IndyConfig_v4;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// The Menu tab's slot pages: what they show and what they store in SlotsList while icons are dragged and
    /// slots are loaded.
    /// </summary>
    public class MenuSlotTests
    {
        private readonly MenuTabControl menu;
        private readonly object page;

        public MenuSlotTests()
        {
            TestSetup.DefaultLists();
            SensorsList.SetSensorState(LangManager.GetLocalString("SA1"), true);
            SensorsList.SetSensorState(LangManager.GetLocalString("SF2"), true);
            Slot s0 = SlotsList.Slots[0];
            s0.InUse = true; s0.Type = SlotType.REGULAR; s0.Header = "Speed"; s0.Scale = "km/h"; s0.SlotIconNumber = 4;
            s0.SensorName1 = "A1"; s0.SensorName2 = "F2"; s0.SensorsOperation = "-";
            menu = new MenuTabControl();
            new Form().Controls.Add(menu);
            menu.LoadSlots();
            // The first element of the private menuPages array is the page for slot 0.
            page = ((Array)Field(menu, "menuPages")).GetValue(0);
        }

        private static object Field(object owner, string name)
        {
            // Reads a private instance field by name. A wrong name gives a null FieldInfo and then
            // a NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private void Handler(string name, EventArgs e)
        {
            // Calls a private handler of the page with its pbMenuImage control as sender.
            page.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { Field(page, "pbMenuImage"), e });
        }

        private static DragEventArgs Drag(IDataObject data)
        {
            // Key state and position are 0, Copy is allowed and the effect starts as None.
            return new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
        }

        [Fact]
        public void DragOverASlotWithoutDropKeepsItsIcon()
        {
            // Text data is no icon, so the slot keeps 4. A bitmap of icon 7 shows 7 while it is
            // over the slot, DragLeave puts 4 back, and only a drop keeps 7.
            Handler("pbMenuImage_DragEnter", Drag(new DataObject(DataFormats.Text, "text")));
            Assert.Equal(4, SlotsList.Slots[0].SlotIconNumber);

            Image other = MenuIcons.GetDirectIcon(7);
            Handler("pbMenuImage_DragEnter", Drag(new DataObject(DataFormats.Bitmap, other)));
            Assert.Equal(7, SlotsList.Slots[0].SlotIconNumber);
            Handler("pbMenuImage_DragLeave", EventArgs.Empty);
            Assert.Equal(4, SlotsList.Slots[0].SlotIconNumber);

            Handler("pbMenuImage_DragEnter", Drag(new DataObject(DataFormats.Bitmap, other)));
            Handler("pbMenuImage_DragDrop", Drag(new DataObject(DataFormats.Bitmap, other)));
            Assert.Equal(7, SlotsList.Slots[0].SlotIconNumber);
        }

        [Fact]
        public void SlotLoadedWithoutSecondSensorShowsNone()
        {
            ComboBox second = (ComboBox)Field(page, "cbSensor2");
            Assert.Equal(LangManager.GetLocalString("SF2"), second.Text);

            // The loaded slot has only A1 in SC. After RefreshSlotsInfo, the second box must show
            // the None text instead of the F2 it showed before.
            SlotsList.LoadSlotsFile(TestSetup.WriteFile("[ST0]\r\nHD=Speed\r\nMI=4\r\nSC=A1\r\nVL=km/h\r\n"));
            menu.RefreshSlotsInfo();
            Assert.Equal(LangManager.GetLocalString("PMenuTypeNone"), second.Text);
            Assert.Equal("", SlotsList.Slots[0].SensorName2);
        }
    }
}
