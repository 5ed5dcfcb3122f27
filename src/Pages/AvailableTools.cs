/*
 * The tab that lists the games whose saves and profiles can be modified: one title tile for each
 * registered gamesave tool and then each profile tool, in ToolList's order, with the tool's name
 * as the fallback title and a badge for profile and VIP-only tools.
 */
using System.Collections.Generic;
using Modio.Core.Controls;
using Modio.Core.Controls.TabControl;
using Modio.Tools;

namespace Modio.Pages
{
    public class AvailableTools : TabPage
    {
        private CoreLabel headingLabel;
        private CoreGridView toolsGrid;

        public AvailableTools()
        {
            InitializeComponent();

            Title = "Available Tools";
            SingleInstance = true;

            List<CoreGridView.CoreGridViewItem> items = new List<CoreGridView.CoreGridViewItem>();
            foreach (Tool tool in ToolList.GamesaveTools)
                items.Add(CreateItem(tool, false));
            foreach (Tool tool in ToolList.ProfileTools)
                items.Add(CreateItem(tool, true));
            toolsGrid.Items.AddRange(items.ToArray());
        }

        private static CoreGridView.CoreGridViewItem CreateItem(Tool tool, bool profile)
        {
            string badge = profile ? "Profile" : "";
            if (tool.VipOnly)
                badge += (badge != "" ? " - " : "") + "VIP only";

            return new CoreGridView.TitleItem(tool.TitleId, tool.ToolName)
            {
                ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Normal,
                ShowCanModify = false,
                altString = badge,
            };
        }

        private void InitializeComponent()
        {
            this.headingLabel = new CoreLabel();
            this.toolsGrid = new CoreGridView();
            this.SuspendLayout();
            // 
            // toolsGrid
            // 
            this.toolsGrid.AutoScroll = true;
            this.toolsGrid.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            this.toolsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolsGrid.Name = "toolsGrid";
            this.toolsGrid.Selectable = false;
            this.toolsGrid.Size = new System.Drawing.Size(427, 266);
            // 
            // headingLabel
            // 
            this.headingLabel.BackColor = System.Drawing.Color.Transparent;
            this.headingLabel.DisplayType = CoreLabel.DisplayTypes.SuperBig;
            this.headingLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headingLabel.Name = "headingLabel";
            this.headingLabel.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.SingleLineResize;
            this.headingLabel.Size = new System.Drawing.Size(427, 30);
            this.headingLabel.Text = "Games you can mod";
            // 
            // AvailableTools
            // 
            this.Controls.Add(this.toolsGrid);
            this.Controls.Add(this.headingLabel);
            this.Name = "AvailableTools";
            this.Size = new System.Drawing.Size(427, 296);
            this.ResumeLayout(false);
        }
    }
}
