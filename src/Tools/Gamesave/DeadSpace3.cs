/*
 * Provides the editing panel for one save. After the file is opened, it builds a DeadSpace3Save
 * parser, copies the six resource values into text boxes and lists each inventory record whose
 * item id matches the parser's catalog. Each row's Tag holds that record's index in
 * InventoryItems, which the selection, quantity and Safe Max handlers use to reach it. A quantity
 * edit goes into the parser when the box loses focus, and the resource text is parsed back just
 * before the parser's Save runs.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Windows.Forms;
using Modio.Core.Classes;
using Modio.Core.Controls;
using Modio.Core;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class DeadSpace3 : Tool
    {
        #region Variables


        DeadSpace3Save ds3parser;
        #endregion


        public DeadSpace3()
            : base("4541099D", "Dead Space 3", true)
        {
            InitializeComponent();
        }

        #region Event Callbacks

        /// <summary>
        /// Runs once the file is in FileIo; a parser exception, such as a missing inventory block,
        /// leaves the form unfilled and ds3parser unset.
        /// </summary>
        public override void AfterOpen()
        {
            //Setting the parser
            ds3parser = new DeadSpace3Save(FileIo);


            //Setting the Resource Stuff
            txtTung.Text = ds3parser.ResourceValues.tungsten.ToString();
            txtSemi.Text = ds3parser.ResourceValues.semiconductor.ToString();
            txtScrap.Text = ds3parser.ResourceValues.scrapmetal.ToString();
            txtSomatic.Text = ds3parser.ResourceValues.somaticgel.ToString();
            txtTrans.Text = ds3parser.ResourceValues.transducer.ToString();
            txtRation.Text = ds3parser.ResourceValues.rationseals.ToString();

            //Loading Inventory
            var failedItemIndexes = new List<int>();
            for(var i = 0; i < ds3parser.InventoryItems.Count; i++)
            {
                // A record whose id has no catalog entry gets -1 and is not listed, so rows and
                // record indexes can differ: with records [unknown, known], the one row has Tag 1.
                var itemIndex = ds3parser.GetItemIndexForItem(ds3parser.InventoryItems[i].itemId);

                if(itemIndex >= 0)
                {
                    coreListView1.Items.Add(new CoreListView.CoreListViewItem(ds3parser.InventoryItemsList[itemIndex].Name)
                                                {
                                                    Tag = i
                                                });
                }
                else
                {
                    failedItemIndexes.Add(i);
                }
            }

            if(coreListView1.Items.Count > 0)
            {
                coreListView1.SelectedIndex = 0;
            }
        }

        public override void BeforeSave()
        {
            // int.Parse throws on empty or non-Int32 text, which stops the save before Save is
            // reached.
            ds3parser.ResourceValues.tungsten = int.Parse(txtTung.Text);
            ds3parser.ResourceValues.semiconductor = int.Parse(txtSemi.Text);
            ds3parser.ResourceValues.scrapmetal = int.Parse(txtScrap.Text);
            ds3parser.ResourceValues.somaticgel = int.Parse(txtSomatic.Text);
            ds3parser.ResourceValues.transducer = int.Parse(txtTrans.Text);
            ds3parser.ResourceValues.rationseals = int.Parse(txtRation.Text);

            ds3parser.Save(FileIo);
        }

        #endregion

        #region Events

        private void DeadSpace3_Load(object sender, EventArgs e)
        {

        }
        #endregion

        private void coreListView1_SelectedIndexChanged(int index)
        {
            var itemIndex = (int)coreListView1.Items[index].Tag;
            txtInventoryItemQuantity.Text = ds3parser.InventoryItems[itemIndex].count1.ToString();
        }

        private void coreTextBox1_Leave(object sender, EventArgs e)
        {
            if(coreListView1.SelectedIndex < 0) return;
            int itemIndex = (int)coreListView1.Items[coreListView1.SelectedIndex].Tag;
            var item = ds3parser.InventoryItems[itemIndex];
            item.count1 = int.Parse(txtInventoryItemQuantity.Text);
            // Item is a struct, so the edited copy must be stored back into the list or the change
            // is lost.
            ds3parser.InventoryItems[itemIndex] = item;
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            if(coreListView1.SelectedIndex < 0) return;
            int itemIndex = (int)coreListView1.Items[coreListView1.SelectedIndex].Tag;
            int itemInfoIndex = ds3parser.GetItemIndexForItem(ds3parser.InventoryItems[itemIndex].itemId);
            var item = ds3parser.InventoryItems[itemIndex];
            var itemInfo = ds3parser.InventoryItemsList[itemInfoIndex];

            // Rounds the stored count up to whole tiles: count1 45 with CountPerTile 20 gives
            // ceil(2.25) = 3 tiles, shown as 60, and 0 stays 0. Only the text changes; the record
            // takes it when the box's Leave handler runs.
            int amountInTiles = (int)Math.Ceiling((double)item.count1/itemInfo.CountPerTile);
            txtInventoryItemQuantity.Text = (amountInTiles * itemInfo.CountPerTile).ToString();
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            // 2147483647 is the largest value the int resource fields hold, so BeforeSave parses
            // it back without overflow.
            txtTung.Text = txtSemi.Text = txtScrap.Text = txtSomatic.Text = txtTrans.Text = txtRation.Text = int.MaxValue.ToString();
        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            MessageBox.Show(string.Format("Safe Max will max the current tiles allocated to the item{0}{0}You can add more than Safe Max gives you, but this should be used by advanced users.", "\n"), "Information");
        }
    }
}
