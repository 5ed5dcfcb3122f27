using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public class TheWalkingDead : Tool
    {
        WalkingDeadSave save;

        private System.ComponentModel.IContainer components = null;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;

        public TheWalkingDead()
            : base("415608E1", "The Walking Dead: Survival Instinct", true, "CAREER")
        {
            InitializeComponent();
        }
        
        public override void AfterOpen()
        {
            save = new WalkingDeadSave(FileIo);

            // Lists the inventory as name and quantity.
            foreach (WalkingDeadSave.Item item in save.Inventory)
                listView1.Items.Add(new ListViewItem(new string[] { item.DisplayName.TrimEnd('\0'), item.Quantity.ToString() }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(528, 396);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            // 
            // TheWalkingDead
            // 
            this.Controls.Add(this.listView1);
            this.Name = "TheWalkingDead";
            this.Size = new System.Drawing.Size(534, 402);
            this.ResumeLayout(false);
        }

        public class WalkingDeadSave
        {
            CoreIO io;

            public string CurrentLocation;
            public List<string> AvailableLocations;

            public List<Item> Inventory;

            public struct Item
            {
                public int Quantity;
                public string DisplayName;
                public string Type;
                public string FilePath;
                public string unk2;
            }

            public WalkingDeadSave(CoreIO io)
            {
                this.io = io;

                io.Position = 0;
                if (io.Reader.ReadInt32() != 0x18)
                {
                    throw new Exception("Invalid save magic!");
                }

                io.Reader.Seek(0x138);
                CurrentLocation = io.Reader.ReadAsciiString(0x40);

                /**
                * Then we've some kind of an "available" savestate list...
                * The current version is always located on this list
                **/
                io.Reader.Seek(0x178);
                int size = io.Reader.ReadInt32();
                AvailableLocations = new List<string>(size);
                for (int i = 0; i < size; i++)
                {
                    AvailableLocations.Add(io.Reader.ReadAsciiString(0x20));
                }

                /**
                * Further on, we've the inventory
                * First there's a 32bit who describes the item count the player has.
                * Each item consists out of:
                *  - A 32bit quantity value (Ammo ones are the single weapon on that select spinner item, guns are always 1 and once you pickup a modded item, it's one of the one listed below with a new id)
                *  - 64byte name of the item (not the identifier, just what we see in the pause screen)
                *  - 64byte item type (has no relation to the other above, speaking for which fields are actually filled)
                *  - 128byte file path (lsm = modded item, arc = skins, lxr = non functionable items (?))
                *  - 64byte unknown value "faf38f39"?
                * 
                * Specific items are filled with different combinations...
                * Here's one example for each item type:
                * 
                * Ammo:
                * 
                * 64 -> Crossbow Ammo
                * ???
                * 
                * Outfit:
                * 
                * 1 -> Jackie Outfit Special 1
                * Outfit
                * OutfitJackieShortsShoesShirtHuntingVest_pd7089d165.arc
                * faf38f39
                * 
                * Guns:
                * 
                * 1 -> Crossbow
                * Ranged
                * HUNTINGCROSSBOW.lxr
                * HuntingCrossbow_nch_hcb
                * 
                * Modded Guns:
                * 
                * 1 -> Tight Grip Upgrade
                * RangeModGrip
                * AppliedRangedModLight_k3209a089.lsm
                * faf38f39
                * 
                * Collectables (Toys, Bears etc.)
                * 
                * 1 -> Rusty Shiv
                * Collectible
                * RustyShiv.lsm
                * faf38f39
                *
                * Food:
                * 
                * 1 -> Granola Bar
                * Consumables
                * GRANOLABAR.lxr
                * GranolaBar_nch_granola
                *
                * All consumables within file referencing a .lxr file
                **/
                io.Reader.Seek(0x1aec);
                int inventorySize = io.Reader.ReadInt32();

                Inventory = new List<Item>(inventorySize);

                io.Stream.Position += 4;

                for (int i = 0; i < inventorySize; i++)
                {
                    Item itm = new Item
                    {
                        Quantity = io.Reader.ReadInt32(),
                        DisplayName = io.Reader.ReadAsciiString(0x40),
                        Type = io.Reader.ReadAsciiString(0x40),
                        FilePath = io.Reader.ReadAsciiString(0x80),
                        unk2 = io.Reader.ReadAsciiString(0x40)
                    };

                    Inventory.Add(itm);
                }
            }
        }
    }
}
