/*
 * Base for tools that edit a title's stored settings inside a profile package rather than a save
 * file. The parameterized constructor records the title ID used by every get and set. The Profile
 * property wraps the opened Package in a ProfilePackageExtender and caches it. GetTitleSpecific
 * and SetTitleSpecifc map slot numbers 1–3 to the three title-specific settings, and any other
 * number falls back to slot 1.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.Xbox;

namespace Modio.Tools
{
    public class ProfileTool : Tool
    {
        private System.ComponentModel.IContainer components;
        private string titleid = "";
        private ProfilePackageExtender profile;

        public ProfileTool()
        {
            // ForceOpen is set only on this path; the other constructor passes true as the base's
            // fourth argument instead.
            this.ForceOpen = true;
            this.ToolType = ToolTypes.Profile;
            InitializeComponent();
        }

        public ProfileTool(string titleid, string toolname, bool viponly)
            : base(titleid, toolname, viponly, true)
        {
            this.titleid = titleid;
            this.ToolType = ToolTypes.Profile;
            InitializeComponent();
        }

        /// <summary>
        /// Created on first access once Package is set and reused afterward; before a package is
        /// open it returns null, so the slot methods need an open package.
        /// </summary>
        public ProfilePackageExtender Profile
        {
            get
            {
                if (profile != null)
                    return profile;

                if (Package != null)
                {
                    profile = new ProfilePackageExtender(Package);
                    return profile;
                }
                return null;
            }
        }

        public override void AfterOpen()
        {
        }

        public override void BeforeSave()
        {
        }

        /// <summary>
        /// Slot 0, 4 or any other unmatched number returns TitleSpecific1, the same as slot 1.
        /// </summary>
        public byte[] GetTitleSpecific(int i)
        {
            switch (i)
            {
                case 1:
                    return Profile.GetTitleSavedData(titleid, ProfilePackageExtender.Settings.TitleSpecific1);
                case 2:
                    return Profile.GetTitleSavedData(titleid, ProfilePackageExtender.Settings.TitleSpecific2);
                case 3:
                    return Profile.GetTitleSavedData(titleid, ProfilePackageExtender.Settings.TitleSpecific3);
            }
            return Profile.GetTitleSavedData(titleid, ProfilePackageExtender.Settings.TitleSpecific1);
        }

        /// <summary>
        /// The default label shares slot 1's body, so for example i = 7 writes TitleSpecific1.
        /// </summary>
        public void SetTitleSpecifc(int i, byte[] data)
        {
            switch (i)
            {
                case 1:
                default:
                    Profile.SetTitleSavedData(titleid, ProfilePackageExtender.Settings.TitleSpecific1, data);
                    break;
                case 2:
                    Profile.SetTitleSavedData(titleid, ProfilePackageExtender.Settings.TitleSpecific2, data);
                    break;
                case 3:
                    Profile.SetTitleSavedData(titleid, ProfilePackageExtender.Settings.TitleSpecific3, data);
                    break;
            }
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
